/*
 * Passes each press and release of this button to onBoostButtonPushed subscribers as true or
 * false.
 */
using UnityEngine;

public class BoostClick : MonoBehaviour {

    public delegate void boostButtonHandler(bool boostButtonPushed);
    public static event boostButtonHandler onBoostButtonPushed;

    private void OnPress(bool isDown) {
        onBoostButtonPushed(isDown);
    }
}

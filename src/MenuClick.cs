/*
 * Fades the camera to fully opaque, and the fade's completion callback resets time scale and loads
 * the Home scene.
 */
using UnityEngine;

public class MenuClick : MonoBehaviour
{
    public void OnClick()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(iTween.Hash(
            "amount", 1.0f,
            "time", Globals.universalFadeTime,
            "delay", 0.0f,
            "easetype", "linear",
            "oncomplete", "LoadHome",
            "oncompletetarget", this.gameObject,
            "ignoretimescale", true));
	
    }

    /// <summary>
    /// Called by name through the fade's oncomplete on this object, so renaming it breaks the
    /// callback.
    /// </summary>
    void LoadHome()
    {
        // Restores normal speed, since the fade ignored timescale and the next scene should not
        // inherit it.
        Time.timeScale = 1.0f;
        Application.LoadLevel("Home");
    }
}

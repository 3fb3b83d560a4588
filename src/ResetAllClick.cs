/*
 * On click, erases every saved PlayerPrefs key and value.
 */
using UnityEngine;

public class ResetAllClick : MonoBehaviour 
{
    void OnClick () {
    			PlayerPrefs.DeleteAll();
    }
}

/*
 * On tap, opens a web page in the browser and then quits the app.
 */
using UnityEngine;

public class CloseAppOnClick : MonoBehaviour
{
	void OnClick ()
	{
		Application.OpenURL("http://samplestudio.example/");
		Application.Quit();
	}
}

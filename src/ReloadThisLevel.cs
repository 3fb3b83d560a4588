/*
 * On click, shows a loading screen and reloads the scene named at start.
 */
using UnityEngine;

public class ReloadThisLevel : MonoBehaviour {
	public GameObject loadingScreen;

	private string thisLevelName;
	void Start() {
		thisLevelName = Application.loadedLevelName;
	}
	
	void OnClick () {
		// Needed before Invoke, whose delay runs on scaled time and stalls at zero.
		Time.timeScale = 1.0f;
		Instantiate(loadingScreen, new Vector3(0,0,-100.0f), Quaternion.identity);
		Debug.Log("before invoke");
		this.Invoke("LoadIt", 0.1f);
	}

	void LoadIt() {
		Application.LoadLevel(thisLevelName);
		Debug.Log("tried to load");
	}

}

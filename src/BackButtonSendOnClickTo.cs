using UnityEngine;

public class BackButtonSendOnClickTo : MonoBehaviour {
	public ActiveStateClick sendMeClick;

	// Update is called once per frame
	void Update () {
		// Escape is also the Android back key, and it fires the same OnClick as a tap.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			sendMeClick.SendMessage("OnClick");
		}
	}
}

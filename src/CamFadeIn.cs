/*
 * Fades the camera in from a black texture at start, ignoring the time scale.
 */
using UnityEngine;

public class CamFadeIn : MonoBehaviour {
	public Texture2D blackSquare;

	void Start() {
		iTween.CameraFadeAdd(blackSquare, 100);

		iTween.CameraFadeFrom(iTween.Hash(
			"amount",1.0f,
			"time",Globals.universalFadeTime,
			"delay",0.1f,
			"easetype","linear",
			"oncomplete","DestroyCamFade",
			"oncompletetarget",gameObject,
			"ignoretimescale",true
		));
	}
	
	/// <summary>
	/// Invoked by name through the oncomplete hash entry when the fade ends.
	/// </summary>
	void DestroyCamFade() {
		iTween.CameraFadeDestroy();
	}
}

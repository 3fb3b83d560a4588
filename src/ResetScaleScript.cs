/*
 * Restarts this object's TweenScale from its start, playing forward, on first start and on each
 * enable.
 */
using UnityEngine;

public class ResetScaleScript : MonoBehaviour {
	private TweenScale tweenScaleScript;
	
	// Use this for initialization
	void Start () {
		ResetTween();
	}

	void OnEnable() {
		ResetTween();
	}

	void ResetTween() {
		tweenScaleScript = gameObject.GetComponent<TweenScale>();
		tweenScaleScript.enabled = true;
		tweenScaleScript.ResetToBeginning();
		tweenScaleScript.Play(true);
	}
}

/*
 * Blinks this object's renderer for duration seconds whenever the component is enabled, then shows
 * it and disables itself.
 */
using UnityEngine;

public class FlashButton : MonoBehaviour {
	public float duration = 0.6f;
	private float frequency;
	private float startTime;
	private float tSinceToggle;
	private int toggle;

	// Use this for initialization
	void Start() {
		frequency = 0.067f;
		// Sits idle until re-enabled; OnEnable resets the timer and toggle count.
		this.enabled = false;
	}

	void OnEnable() {
		startTime = Time.time;
		tSinceToggle = 0.0f;
		toggle = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time - startTime < duration) {
			if(tSinceToggle > frequency) {
				toggle++;
				tSinceToggle = 0.0f;
			}
			else {
				tSinceToggle+=Time.deltaTime;
			}

			// Even counts hide it, so blinking starts hidden.
			if(toggle%2 == 0) {
				gameObject.renderer.enabled = false;
			}
			else {
				gameObject.renderer.enabled = true;
			}
		}
		else {
			gameObject.renderer.enabled = true;
			this.enabled = false;
		}
	}
}

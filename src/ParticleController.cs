/*
 * Keeps this particle system animating while the game is paused by stepping it manually with real
 * elapsed time.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour {
	private float lastInterval;
	private ParticleSystem pSystem;
	private float deltaTime;

	public void Awake() {
		lastInterval = Time.realtimeSinceStartup;
		pSystem = gameObject.GetComponent<ParticleSystem>();
	}

	public void Update() {
		deltaTime = Time.realtimeSinceStartup - lastInterval;
		lastInterval = Time.realtimeSinceStartup;
		if(Time.timeScale == 0.0f) {
			// Steps one twentieth of the real frame time.
			pSystem.Simulate(deltaTime/20.0f);
			pSystem.Play();
		}
	}

}

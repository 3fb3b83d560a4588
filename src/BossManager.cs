/*
 * At start, activates each object in one list, then deactivates each in the other.
 */
using UnityEngine;

public class BossManager : MonoBehaviour {
	public GameObject[] activateOnStart;
	public GameObject[] deactivateOnStart;

	void Start() {
		if(activateOnStart.Length > 0) {
			for(int i=0;i < activateOnStart.Length; i++) {
				activateOnStart[i].SetActive(true);
			}
		}

		// This runs second, so an object in both lists ends up inactive.
		if(deactivateOnStart.Length > 0) {
			for(int i=0;i < deactivateOnStart.Length; i++) {
				deactivateOnStart[i].SetActive(false);
			}
		}
	}
}

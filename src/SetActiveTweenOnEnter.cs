/*
 * Toggles components while the object named StarShip is inside this trigger. On entry every
 * non-null entry of activateList is enabled and every one in deactivateList disabled; on exit the
 * reverse happens. On start and on each enable, activateList is switched off, either at once when
 * deactivateImmediate is set or after a short wait.
 */
using UnityEngine;
using System.Collections;

public class SetActiveTweenOnEnter : MonoBehaviour {
	public MonoBehaviour[] activateList;
	public MonoBehaviour[] deactivateList;
	public float delay;
	public bool deactivateImmediate;

	GameObject starship;
	string starshipName;
	// Use this for initialization
	void Start () {
		// The StarShip name is cached once for the trigger comparisons. Start needs that object to
		// exist, or reading its name throws.
		starship = GameObject.Find ("StarShip");
		starshipName = starship.name;

		if (deactivateImmediate){
			DeactivateNow();
		}else{
			StartCoroutine (DeactivateLate ());
		}
	}

	void OnEnable(){
		if (deactivateImmediate){
			DeactivateNow();
		}else{
			StartCoroutine (DeactivateLate ());
		}
	}

	void DeactivateNow(){
		if (activateList.Length > 0) {
			for (int i = 0; i < activateList.Length; i++) {
				if (activateList [i] != null) {
					activateList [i].enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Waits 0.25 s, so if StarShip enters within that time, the components it enabled are switched
	/// off again.
	/// </summary>
	IEnumerator DeactivateLate(){
		yield return new WaitForSeconds(0.25f);
		if (activateList.Length > 0) {
			for (int i = 0; i < activateList.Length; i++) {
				if (activateList [i] != null) {
					activateList [i].enabled = false;
				}
			}
		}
	}

	void OnTriggerEnter(Collider other){
		TriggerEnterHandler (other);
	}

	void OnTriggerExit(Collider other){
		TriggerExitHandler (other);
	}

	void TriggerEnterHandler(Collider other){
		if (other != null) {
			if (other.name == starshipName) {	
				if (activateList.Length > 0) {
					for (int i = 0; i < activateList.Length; i++) {
						if (activateList [i] != null) {
							activateList [i].enabled = true;
						}
					}
				}	
				if (deactivateList.Length > 0) {
					for (int i = 0; i < deactivateList.Length; i++) {
						if (deactivateList [i] != null) {
							deactivateList [i].enabled = false;
						}
					}
				}
			}
		}
	}

	void TriggerExitHandler(Collider other){
		if (other.name == starshipName) {
			if (activateList.Length > 0) {
				for (int i = 0; i < activateList.Length; i++) {
					if (activateList [i] != null) {
						activateList [i].enabled = false;
					}	
				}
			}	
			if (deactivateList.Length > 0) {
				for (int i = 0; i < deactivateList.Length; i++) {
					if (deactivateList [i] != null) {
						deactivateList [i].enabled = true;
					}
				}
			}
		}
	}

}

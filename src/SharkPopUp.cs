/*
 * Moves the parent transform after the starship: a splash spawns on each enable, then each frame
 * it eases its height toward the ship, turns its heading toward it and advances.
 */
using UnityEngine;

public class SharkPopUp : MonoBehaviour {   
	public GameObject splashParticles;
	public float turnSpeed = 0.6f;
	public float forceAmt = 10.0f;

	private Transform tr;
	private Transform starshipTr;
	private Vector3 initRotation;

	void Awake() {
		tr = transform.parent;
		starshipTr = GameObject.Find("StarShip").transform;
		initRotation = tr.rotation.eulerAngles;
	}

	void OnEnable() {
		if(splashParticles != null) {
			Instantiate(splashParticles,tr.position,Quaternion.Euler(new Vector3(270,0,0)));
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(starshipTr != null) {
			Vector3 tPos = tr.position;
			// The height target never goes below 5, even when the ship is lower.
			if(starshipTr.position.y < 5.0f) {
				tPos.y = Mathf.Lerp(tr.position.y,5.0f,Time.deltaTime);
			}
			else {
				tPos.y = Mathf.Lerp(tr.position.y,starshipTr.position.y,Time.deltaTime);
			}
			tr.position= tPos;
			var targetVector = starshipTr.position - tr.position;
			var targetRotation = Quaternion.LookRotation(targetVector);
			Vector3 tmpRot = targetRotation.eulerAngles;
			// Restores the starting pitch and roll so only the heading tracks the ship.
			tmpRot.x = initRotation.x;
			tmpRot.z = initRotation.z;
			targetRotation.eulerAngles = tmpRot;
			tr.rotation = Quaternion.Slerp(tr.rotation, targetRotation, Mathf.Clamp01(turnSpeed  * Time.deltaTime));
			tr.position += tr.forward * forceAmt * Time.deltaTime;
		}
	}
}

/*
 * After all Update calls each frame, lifts the object back up to minAlt if it has sunk below it.
 */
using UnityEngine;

public class MinAltitude : MonoBehaviour {
	public float minAlt;
	Transform tr;

	// Use this for initialization
	void Start () {
		tr = transform;
	}

	void LateUpdate () {
		if (tr.position.y < minAlt) {
			tr.position = new Vector3 (tr.position.x, minAlt, tr.position.z);
		}
	}
}

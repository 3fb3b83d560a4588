/*
 * Each physics step applies forceAmt along the chosen transform's forward axis to its rigidbody;
 * the default transform is this object's own.
 */
using UnityEngine;

public class SimpleThrustController : MonoBehaviour {
	public Transform tr;
	public float forceAmt = 5.0f;

	void Start () {
		if (!tr) {
			tr = transform;
		}
	}

	void FixedUpdate () {
		tr.rigidbody.AddForce (tr.forward * forceAmt);
	}
}

/*
 * Pushes the parent's rigidbody forward along its own axis with a constant force every physics
 * step.
 */
using UnityEngine;

public class HunterThrustControllerSlow : MonoBehaviour {
	public float forceAmt = 2.0f;
	Rigidbody rb;

	void Start () {
		rb = transform.parent.rigidbody;
	}
	
	void FixedUpdate () {
		rb.AddRelativeForce (Vector3.forward * forceAmt);
	}
}

/*
 * Moves a transform, the parent by default, forward at forceAmt units per second by setting its
 * position, and keeps its height at least 1.
 */
using UnityEngine;

public class HunterThrustController : MonoBehaviour {
	public Transform pTrans;
	public float forceAmt = 5.0f;

	void Start () {
		if (!pTrans) {
			pTrans = transform.parent.transform;
		}
	}

	void FixedUpdate () {
		pTrans.position += pTrans.forward * forceAmt * Time.deltaTime;
		if (pTrans.position.y < 1f) {
			pTrans.position = new Vector3 (pTrans.position.x, 1f, pTrans.position.z);
		}
	}
}

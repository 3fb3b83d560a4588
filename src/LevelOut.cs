/*
 * Each physics step moves the target's pitch and roll a Time.deltaTime fraction of the way toward
 * zero, leaving yaw unchanged.
 */
using UnityEngine;

public class LevelOut : MonoBehaviour {
	public Transform mTrans;

	void Start () {
		if (!mTrans) {
			mTrans = transform;
		}
	}

	void FixedUpdate () {
		Vector3 mAngles = mTrans.rotation.eulerAngles;
		if (mAngles.x != 0f) {
			mAngles.x = Mathf.LerpAngle (mAngles.x, 0f, Time.deltaTime);
		} 
		if (mAngles.z != 0f) {
			mAngles.z = Mathf.LerpAngle (mAngles.z, 0f, Time.deltaTime);
		}
		mTrans.rotation = Quaternion.Euler (mAngles);
	}
}

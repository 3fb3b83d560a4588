/*
 * Handles a tap on the calibrate control. It replays the feedback color tween and spawns a
 * feedback object under this one. Outside Leap builds, it also saves the current tilt as the pitch
 * calibration bias, both in PlayerPrefs and in Globals.
 */
using UnityEngine;

public class CalibrateControls : MonoBehaviour
{
	public TweenColor feedbackColor;
	public GameObject calibratedPrefab;

	Vector3 palmVec = Vector3.zero;
	Vector3 smoothedPalmVec = Vector3.zero;
	
	// Use this for initialization
	void Start ()
	{
	}

	void OnEnable ()
	{
	}
	
	void OnDisable ()
	{
	}

	public void OnClick()
	{
		if (feedbackColor != null)
		{
			feedbackColor.enabled = true;
			feedbackColor.ResetToBeginning();
			feedbackColor.Play(true);
		}

		if (calibratedPrefab != null)
		{
			GameObject feedbackPrefabObj = Instantiate(calibratedPrefab) as GameObject;
			feedbackPrefabObj.transform.parent = gameObject.transform;
			feedbackPrefabObj.transform.localScale = new Vector3(30f, 30f, 30f);
			feedbackPrefabObj.transform.localPosition = new Vector3(0f, 140f, 0f);
		}

		if (Globals.LEAP_BUILD)
		{
		}
		else
		{
			float biasZ = 0f;
			float biasY = 0f;
			// Pitch angle in degrees from the y and z parts of the accelerometer reading: y=1, z=0
			// gives atan2(0,1)=0; y=0, z=-1 gives atan2(1,0)=90.
			biasZ = Mathf.Atan2(-Input.acceleration.z, Input.acceleration.y) * Mathf.Rad2Deg;
			Debug.Log("bias: " + biasZ);
			// Roll bias is reset to zero in both places, while pitch stores the measured angle.
			PlayerPrefs.SetFloat("calibrationRollBias", 0f);
			Globals.calibrationRollBias = biasY;
			PlayerPrefs.SetFloat("calibrationPitchBias", biasZ);
			Globals.calibrationPitchBias = biasZ;
		}
	}
}

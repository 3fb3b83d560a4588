/*
 * Moves this object between two marker transforms. MoveOn and MoveOff tween over 0.5 s, with
 * MoveOn waiting 0.5 s and easing in and out. PopOn and PopOff jump straight to the marker.
 */
using UnityEngine;

public class CalibrationController : MonoBehaviour
{
	public Transform calibrateButtonOnPos, calibrateButtonOffPos;

	// Use this for initialization
	void Start ()
	{
	}
	
	public void MoveOn ()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("position", calibrateButtonOnPos.transform.position, "time", 0.5f, "delay", 0.5f, "easetype", "easeInOutQuint"));
	}

	public void MoveOff ()
	{
		iTween.MoveTo(this.gameObject, calibrateButtonOffPos.transform.position, 0.5f);
	}

	public void PopOn ()
	{
		transform.position = calibrateButtonOnPos.position;
	}
	
	public void PopOff ()
	{
		transform.position = calibrateButtonOffPos.position;
	}
}

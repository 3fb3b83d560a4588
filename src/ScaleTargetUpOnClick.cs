/*
 * On click, scales target by scaleAmount over scaleTime seconds with iTween, even while paused.
 */
using UnityEngine;

public class ScaleTargetUpOnClick : MonoBehaviour {
	public GameObject target;
	public Vector3 scaleAmount = new Vector3(20.0f,20.0f,20.0f);
	public float scaleTime = 0.25f;

	void OnClick() {
		iTween.ScaleBy(target, iTween.Hash("amount",scaleAmount,"time",scaleTime,"ignoretimescale",true));
	}
}

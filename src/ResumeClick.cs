/*
 * Unpauses by setting the time scale back to 1, then hides targetGO.
 */
using UnityEngine;

public class ResumeClick : MonoBehaviour
{
	public GameObject targetGO;

	public void OnClick()
	{
		Time.timeScale = 1f;
		targetGO.SetActive(false);
	}
}

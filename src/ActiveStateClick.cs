using UnityEngine;

public class ActiveStateClick : MonoBehaviour
{
	public GameObject targetGO;

	/// <summary>
	/// Shows targetGO, the pause menu, and pauses with timeScale 0; ResumeClick undoes it.
	/// </summary>
	public void OnClick()
	{
		targetGO.SetActive(true);
		Time.timeScale = 0f;
	}
}

/*
 * Pauses the game and shows a tutorial when the starship enters or stays in this trigger, hiding
 * disableList meanwhile.
 */
using UnityEngine;

public class TutorialStart : MonoBehaviour
{
	public GameObject activateMePrefab;
	public GameObject[] disableList;

	private GameObject starship;
	private string starshipName;

	void Start()
	{
		starship = GameObject.Find("StarShip");
		starshipName = starship.name;
	}

	void OnTriggerEnter(Collider other)
	{
		HandleTrigger(other);
	}

	void OnTriggerStay(Collider other)
	{
		HandleTrigger(other);
	}

	void HandleTrigger(Collider other)
	{
		// Matching is by name, so any collider with the same name as the "StarShip" object found
		// at Start counts.
		if (other.name != starshipName) return;

		NGUITools.SetActive(activateMePrefab, true);
		if (disableList.Length > 0)
		{
			for (int i=0; i<disableList.Length; i++)
			{
				NGUITools.SetActive(disableList[i], false);
			}
		}
		Time.timeScale = 0f;
	}
}

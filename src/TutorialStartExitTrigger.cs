/*
 * Shows a tutorial, hides disableList and pauses the game once 0.6 s of scaled time have passed
 * since start.
 */
using UnityEngine;

public class TutorialStartExitTrigger : MonoBehaviour
{
	public GameObject activateMePrefab;
	public GameObject[] disableList;

	private GameObject starship;
	private string starshipName;
	private float allowTutcountdown = 0.6f;

	void Start()
	{
		starship = GameObject.Find("StarShip");
		starshipName = starship.name;
	}

	void Update()
	{
		// Once the countdown is below zero it no longer changes, so ShowTut runs every frame while
		// this component stays enabled.
		if (allowTutcountdown < 0f)
		{
			ShowTut();
		}
		else
		{
			allowTutcountdown -= Time.deltaTime;
		}
	}

	void ShowTut()
	{
		activateMePrefab.SetActive(true);
		for (int i=0; i<disableList.Length; i++)
		{
			if (disableList.Length > 0)
			{
				disableList[i].SetActive(false);
			}
		}
		Time.timeScale = 0f;
	}
}

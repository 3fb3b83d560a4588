/*
 * Declining a revive unpauses the game and destroys the starship taken from the LevelManager
 * object.
 */
using UnityEngine;

public class ReviveClickNo : MonoBehaviour
{
	private GameObject starship;
	private LevelManager lvlManager;

	void Start()
	{
		lvlManager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
		starship = lvlManager.starship;
	}

	public void OnClick()
	{
		Time.timeScale = 1f;
		Destroy(starship);
	}
}

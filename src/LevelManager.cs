using UnityEngine;

/// <summary>
/// Sits on the object named "LevelManager", whose AudioSource is the level music. It shows the
/// saved coin count on its label each time a coin is collected.
/// </summary>
public class LevelManager : MonoBehaviour
{
	// The order matters: DestroyOnEnemyNum checks for any state at or past Start2.
	public enum LevelState { Start1, Start2, BOSS_DEAD }

	public static LevelState levelState = LevelState.Start1;

	public GameObject starship;
	public Globals.LevelNames thisLevel;
	public UILabel coinLabel;

	void Awake()
	{
		levelState = LevelState.Start1;
	}

	void OnEnable()
	{
		CoinCollect.onCoinCollected += onCoinCollected;
	}

	void OnDisable()
	{
		CoinCollect.onCoinCollected -= onCoinCollected;
	}

	void onCoinCollected(bool coinCollected)
	{
		coinLabel.text = PlayerPrefs.GetInt("coinNum", 0).ToString();
	}
}

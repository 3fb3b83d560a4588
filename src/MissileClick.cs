/*
 * Fires a missile from the on-screen button or from a Moga controller's L1 or L2 by raising
 * onMissileButtonPushed. It reads the stock from the "missileNum" preference on each attempt. On
 * Level1, a tap with no missiles opens a tutorial, hides disableList and pauses the game, until a
 * missile has been fired once.
 */
using UnityEngine;

public class MissileClick : MonoBehaviour
{
	public LevelManager levelManagerRef;
	public UILabel missileLabel;
	public GameObject tutorial;
	public GameObject[] disableList;

	private int missileNum;
	private Globals.LevelNames currentLevel;
	private bool needToShowNoMissileTutorial;
	private bool controllerMissileAllowed = true;

	public delegate void missileButtonHandler(bool missileButtonPushed);
    public static event missileButtonHandler onMissileButtonPushed;
	
	void Start()
	{
		missileNum = PlayerPrefs.GetInt("missileNum", 0);
		missileLabel.text = missileNum.ToString();

		currentLevel = levelManagerRef.thisLevel;
		if (currentLevel == Globals.LevelNames.Level1)
		{
			needToShowNoMissileTutorial = true;
		}
		else
		{
			needToShowNoMissileTutorial = false;
		}
	}

	void Update()
	{
		// Controller firing is skipped when no missiles remain, while paused, and after game over.
		if (PlayerPrefs.GetInt("missileNum", 0) < 1) return;
		if (Time.timeScale == 0f || // If Game paused
		    Globals.gameState == Globals.GameState.GAMEOVER) return;  // If Game over

		if (MogaConnection.connection == 1)
		{
			// Fire a missile with the moga buttons
			int buttonL1Value = MogaConnection.mController.getKeyCode(
																   MotionEventController.KEYCODE_BUTTON_L1);
			int buttonL2Value = MogaConnection.mController.getKeyCode(
			                                                       MotionEventController.KEYCODE_BUTTON_L2);
			if (buttonL1Value == MotionEventController.ACTION_DOWN ||
			    buttonL2Value == MotionEventController.ACTION_DOWN)
			{
				// The latch closes after one shot and reopens only when both L1 and L2 report up,
				// so holding either trigger fires just once.
				if (controllerMissileAllowed)
				{
					controllerMissileAllowed = false;
					OnClick();
				}
			}
			if (buttonL1Value == MotionEventController.ACTION_UP &&
			    buttonL2Value == MotionEventController.ACTION_UP)
			{
				controllerMissileAllowed = true;
			}

		}
	}

	public void OnClick()
	{
		// Don't allow missiles if the boss is dead.
		if (LevelManager.levelState == LevelManager.LevelState.BOSS_DEAD) return;

		missileNum = PlayerPrefs.GetInt("missileNum", 0);
		if (missileNum > 0)
		{
			onMissileButtonPushed.Invoke(true);
			// After one missile has been fired, this scene never shows the no-missile tutorial
			// again.
			needToShowNoMissileTutorial = false;
		}

		if (needToShowNoMissileTutorial)
		{
			if (tutorial)
			{
				NGUITools.SetActive(tutorial, true);
				if (disableList.Length > 0)
				{
					for (int i=0; i<disableList.Length; i++)
					{
						if (disableList[i])
						{
							NGUITools.SetActive(disableList[i], false);
						}
					}
				}
				// Pause Game
				Time.timeScale = 0f;
			}
		}
	}
}

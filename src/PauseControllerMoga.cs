using UnityEngine;

/// <summary>
/// The MOGA Start button pauses the game through the PauseButton's own click handler.
/// </summary>
public class PauseControllerMoga : MonoBehaviour
{
	private bool buttonBeenUp;
	private GameObject pauseButton;

	void Start()
	{
		pauseButton = GameObject.Find("PauseButton");
	}

	void Update()
	{
		// A scene without a PauseButton turns this off so the controller is not polled.
		if (pauseButton == null)
		{
			enabled = false;
			return;
		}
		if (MogaConnection.connection == 1)
		{
			int start = MogaConnection.mController.getKeyCode(MotionEventController.KEYCODE_BUTTON_START);
			if (start == MotionEventController.ACTION_UP)
			{
				buttonBeenUp = true;
			}
			// Start must be seen released before each press counts. The time scale check stops
			// repeated pauses while the game is already paused.
			if (start == MotionEventController.ACTION_DOWN && buttonBeenUp &&
			   Time.timeScale > 0f && Globals.gameState == Globals.GameState.PLAYING)
			{
				buttonBeenUp = false;
				pauseButton.GetComponent<ActiveStateClick>().OnClick();
			}
		}
	}
}

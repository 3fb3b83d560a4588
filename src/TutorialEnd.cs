/*
 * Closes a tutorial by activating enableList, destroying killMe if it is set, and restoring a time
 * scale of 1.
 */
using UnityEngine;

public class TutorialEnd : MonoBehaviour
{
	public GameObject killMe;
	public GameObject[] enableList;
	private bool buttonBeenUp;

	private void Update()
	{
		if (MogaConnection.connection == 1)
		{
			// Check for the A button
			int start = MogaConnection.mController.getKeyCode(MotionEventController.KEYCODE_BUTTON_A);
			if (start == MotionEventController.ACTION_UP)
			{
				buttonBeenUp = true;
			}
			// A press counts only after a release has been seen. buttonBeenUp starts false, so an
			// A button already held when this runs does nothing.
			if (start == MotionEventController.ACTION_DOWN && buttonBeenUp)
			{
				buttonBeenUp = false;
				OnClick();
			}
		}
	}
	
	private void OnClick()
	{
		for (int i=0; i<enableList.Length; i++)
		{
			if (enableList.Length > 0)
			{
				NGUITools.SetActive(enableList[i], true);
			}
		}
		if (killMe) Destroy(killMe);
		Time.timeScale = 1f;
	}
	
}

using UnityEngine;

/// <summary>
/// Turns MOGA gamepad buttons into NGUI-style taps by sending "OnClick" to this object when a
/// chosen button is pressed.
/// </summary>
public class ButtonFiresClick : MonoBehaviour
{
	public bool buttonAControls;
	public bool buttonBControls;
	public bool buttonL1Controls;
	public bool buttonL2Controls;
	public bool buttonStartControls;

	bool buttonAWasUp;
	bool buttonBWasUp;
	bool buttonL1WasUp;
	bool buttonL2WasUp;
	bool buttonStartWasUp;
	
	// Update is called once per frame
	void Update ()
	{
		// Only polls the controller while the MOGA connection reports 1; otherwise no gamepad
		// input is read.
		if (MogaConnection.connection == 1)
		{
			if (buttonAControls)
			{
				int keyEvent = MogaConnection.mController.getKeyCode(MotionEventController.KEYCODE_BUTTON_A);
				if (keyEvent == MotionEventController.ACTION_UP)
				{
					// An up reading arms the button; the click fires on the next down reading, so
					// holding a button never repeats the click.
					buttonAWasUp = true;
				}
				if (keyEvent == MotionEventController.ACTION_DOWN && buttonAWasUp)
				{
					buttonAWasUp = false;
					gameObject.SendMessage("OnClick");
				}
			}
			if (buttonBControls)
			{
				int keyEvent = MogaConnection.mController.getKeyCode(MotionEventController.KEYCODE_BUTTON_B);
				if (keyEvent == MotionEventController.ACTION_UP)
				{
					buttonBWasUp = true;
				}
				if (keyEvent == MotionEventController.ACTION_DOWN && buttonBWasUp)
				{
					buttonBWasUp = false;
					gameObject.SendMessage("OnClick");
				}
			}
			if (buttonL1Controls)
			{
				int keyEvent = MogaConnection.mController.getKeyCode(MotionEventController.KEYCODE_BUTTON_L1);
				if (keyEvent == MotionEventController.ACTION_UP)
				{
					buttonL1WasUp = true;
				}
				if (keyEvent == MotionEventController.ACTION_DOWN && buttonL1WasUp)
				{
					buttonL1WasUp = false;
					gameObject.SendMessage("OnClick");
				}
			}
			if (buttonL2Controls)
			{
				int keyEvent = MogaConnection.mController.getKeyCode(MotionEventController.KEYCODE_BUTTON_L2);
				if (keyEvent == MotionEventController.ACTION_UP)
				{
					buttonL2WasUp = true;
				}
				if (keyEvent == MotionEventController.ACTION_DOWN && buttonL2WasUp)
				{
					buttonL2WasUp = false;
					gameObject.SendMessage("OnClick");
				}
			}
			if (buttonStartControls)
			{
				int keyEvent = MogaConnection.mController.getKeyCode(MotionEventController.KEYCODE_BUTTON_START);
				if (keyEvent == MotionEventController.ACTION_UP)
				{
					buttonStartWasUp = true;
				}
				if (keyEvent == MotionEventController.ACTION_DOWN && buttonStartWasUp)
				{
					buttonStartWasUp = false;
					gameObject.SendMessage("OnClick");
				}
			}
		}
	}
}

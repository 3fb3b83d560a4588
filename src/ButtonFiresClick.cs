using UnityEngine;

/// <summary>
/// Turns MOGA gamepad buttons into NGUI-style taps by sending "OnClick" to this object when a
/// chosen button is released.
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
				int keyEvent = MogaConnection.mController.getKeyCode(96);
				if (keyEvent == 1)
				{
					// A reading of 1 arms the button; the click fires on the next reading of 0, so
					// holding a button never repeats the click.
					buttonAWasUp = true;
				}
				if (keyEvent == 0 && buttonAWasUp)
				{
					buttonAWasUp = false;
					gameObject.SendMessage("OnClick");
				}
			}
			if (buttonBControls)
			{
				int keyEvent = MogaConnection.mController.getKeyCode(97);
				if (keyEvent == 1)
				{
					buttonBWasUp = true;
				}
				if (keyEvent == 0 && buttonBWasUp)
				{
					buttonBWasUp = false;
					gameObject.SendMessage("OnClick");
				}
			}
			if (buttonL1Controls)
			{
				int keyEvent = MogaConnection.mController.getKeyCode(102);
				if (keyEvent == 1)
				{
					buttonL1WasUp = true;
				}
				if (keyEvent == 0 && buttonL1WasUp)
				{
					buttonL1WasUp = false;
					gameObject.SendMessage("OnClick");
				}
			}
			if (buttonL2Controls)
			{
				int keyEvent = MogaConnection.mController.getKeyCode(104);
				if (keyEvent == 1)
				{
					buttonL2WasUp = true;
				}
				if (keyEvent == 0 && buttonL2WasUp)
				{
					buttonL2WasUp = false;
					gameObject.SendMessage("OnClick");
				}
			}
			if (buttonStartControls)
			{
				int keyEvent = MogaConnection.mController.getKeyCode(108);
				if (keyEvent == 1)
				{
					buttonStartWasUp = true;
				}
				if (keyEvent == 0 && buttonStartWasUp)
				{
					buttonStartWasUp = false;
					gameObject.SendMessage("OnClick");
				}
			}
		}
	}
}

// Stand-in for the MOGA pad's plug-in (a device): one pad, which the host connects, presses and
// tilts, and the game reads.
using System.Collections.Generic;

public class MotionEventController
{
	public const int KEYCODE_BUTTON_A = 96;
	public const int KEYCODE_BUTTON_B = 97;
	public const int KEYCODE_BUTTON_L1 = 102;
	public const int KEYCODE_BUTTON_L2 = 104;
	public const int KEYCODE_BUTTON_START = 108;
	public const int ACTION_DOWN = 0;
	public const int ACTION_UP = 1;

	internal static MotionEventController pad = new MotionEventController();
	Dictionary<int, int> keys = new Dictionary<int, int>();
	Dictionary<int, float> axes = new Dictionary<int, float>();
	bool connected;

	public static MotionEventController getInstance() { return pad; }

	public bool isConnected() { return connected; }

	/// <summary>
	/// The key's current action; ACTION_UP for a key never pressed.
	/// </summary>
	public int getKeyCode(int key) { return keys.ContainsKey(key) ? keys[key] : ACTION_UP; }

	public float getAxisValue(int axis) { return axes.ContainsKey(axis) ? axes[axis] : 0f; }

	public void connect() { connected = true; }
	public void disconnect() { connected = false; }
	public void press(int key) { keys[key] = ACTION_DOWN; }
	public void release(int key) { keys[key] = ACTION_UP; }
	public void setAxisValue(int axis, float value) { axes[axis] = value; }
}

public static class MotionEvent
{
	public const int AXIS_Y = 1;
	public const int AXIS_Z = 11;
	public const int AXIS_RZ = 14;
}

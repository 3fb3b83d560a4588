using UnityEngine;

/// <summary>
/// Keeps the MOGA pad and its connection state for the scripts that read it: connection is 1 while a
/// pad is connected, else 0.
/// </summary>
public class MogaConnection : MonoBehaviour
{
	public static int connection;
	public static MotionEventController mController;

	void Awake()
	{
		mController = MotionEventController.getInstance();
		CheckConnection();
	}

	void Update()
	{
		CheckConnection();
	}

	void CheckConnection()
	{
		connection = mController.isConnected() ? 1 : 0;
	}
}

using UnityEngine;

public class DestroyOnClick : MonoBehaviour
{
	public GameObject destroyMe;
	public int timeScale = 1;
	
	// Callback for when the GUI texture is tapped.
	void OnClick ()
	{
		// Also restores the time scale, e.g. 1 to resume after a pause overlay.
		Time.timeScale = timeScale;
		Destroy(destroyMe);
	}
}

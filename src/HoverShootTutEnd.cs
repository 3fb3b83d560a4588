using UnityEngine;

/// <summary>
/// Ends the tutorial once the upper left and upper right screen areas have both been touched.
/// </summary>
public class HoverShootTutEnd : MonoBehaviour
{
	public GameObject killMe;
	public GameObject[] enableList;
	bool touchingLeft;
	bool touchingRight;
	
	void Start ()
	{
		touchingLeft = false;
		touchingRight = false;
	}

	void Update ()
	{
		// Needs at least two simultaneous touches to check.
		if (Input.touchCount > 1) // Check for two touches
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				// Check the position of the touch to see if the left hover button has been touched
				if (Input.GetTouch(i).position.x < Screen.width / 2f)
				{
					// Counts only touches above the button band, which is Globals.buttonsSize.y of
					// the screen height.
					if (Input.GetTouch(i).position.y > Screen.height * Globals.buttonsSize.y)
					{
						// These flags are never cleared, so the two sides may be touched in
						// separate two-finger presses.
						touchingLeft = true;
					}
				}
				// Check the position of the touch to see if the right hover button has been touched
				if (Input.GetTouch(i).position.x > Screen.width / 2f)
				{
					if (Input.GetTouch(i).position.y > Screen.height * Globals.buttonsSize.y)
					{
						touchingRight = true;
					}
				}
			}
			
			// If both hover buttons are being touched -> End the tutorial
			if (touchingLeft && touchingRight)
			{
				EndTut();
			}
		}
	}
	
	void EndTut ()
	{
		for (int i = 0; i < enableList.Length; i++)
		{
			if (enableList.Length > 0)
			{
				NGUITools.SetActive (enableList[i], true);
			}
		}
		
		Destroy (killMe);
		
		// Resumes normal game speed after the tutorial.
		Time.timeScale = 1f;
	}
}

/*
 * Keeps a UIToggle matched to the saved invertedPitch flag (1 means on, 0 means off). The flag is
 * read on Awake and again on Start, and written by OnActivate. Any stored value other than 1
 * counts as off.
 */
using UnityEngine;

public class InvertClick : MonoBehaviour
{
	bool buttonBeenUp;
	bool check;

	void Awake ()
	{
		UpdateCheckmark();
	}
	
	// Use this for initialization
	void Start ()
	{
		UpdateCheckmark();
	}
	
	void UpdateCheckmark ()
	{
		if (PlayerPrefs.GetInt("invertedPitch", 0) == 1)
		{
			gameObject.GetComponent<UIToggle>().startsActive = true;
			gameObject.GetComponent<UIToggle>().value = true;
		}
		else
		{
			gameObject.GetComponent<UIToggle>().startsActive = false;
			gameObject.GetComponent<UIToggle>().value = false;
		}
	}

	public void OnActivate (bool mChecked)
	{ 
		if (mChecked)
		{
			PlayerPrefs.SetInt("invertedPitch", 1);
		}
		else
		{
			PlayerPrefs.SetInt("invertedPitch", 0);
		}
	}
}

/*
 * Keeps the attached UIToggle in step with the "musicEnabled" preference, which defaults to 1
 * (on), and writes 1 or 0 back when the toggle changes.
 */
using UnityEngine;

public class MusicClick : MonoBehaviour
{
	void Awake()
	{
		if (PlayerPrefs.GetInt("musicEnabled", 1) == 1)
		{
			gameObject.GetComponent<UIToggle>().value = true;
		}
		else
		{
			gameObject.GetComponent<UIToggle>().value = false;
		}
	}

	public void OnActivate(bool mChecked)
	{
		if (mChecked)
		{
			// Turn on music
			PlayerPrefs.SetInt("musicEnabled", 1);
		}
		else
		{
			// Turn off music
			PlayerPrefs.SetInt("musicEnabled", 0);
		}
	}
}

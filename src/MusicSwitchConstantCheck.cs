/*
 * Every 0.5 s, mutes this object's audio when "musicEnabled" is 0 or less and unmutes it
 * otherwise.
 */
using UnityEngine;

public class MusicSwitchConstantCheck : MonoBehaviour
{
	void Start()
	{
		InvokeRepeating("CheckMusic", 0f, 0.5f);
	}


	void CheckMusic()
	{
		if (PlayerPrefs.GetInt("musicEnabled", 1) > 0)
		{
			gameObject.audio.mute = false;
		}
		else
		{
			gameObject.audio.mute = true;
		}
	}
}

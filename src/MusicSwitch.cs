/*
 * On Start, sets this object's audio volume to 1 or 0 from the saved musicEnabled flag.
 */
using UnityEngine;

public class MusicSwitch : MonoBehaviour {

	// Use this for initialization
	void Start () {
        CheckMusic();
	}

    void CheckMusic()
    {
         // An unset flag defaults to 1, so music starts on; any value above 0 counts as enabled.
         if (PlayerPrefs.GetInt("musicEnabled", 1) > 0)
         {
             gameObject.audio.volume = 1.0f;

         }
         else
         {
             gameObject.audio.volume = 0f;

         }
    }
}

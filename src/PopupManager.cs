/*
 * After each scene load on the Map scene, for a non-paying player who has unlocked a level, asks
 * cbManager every second to show an interstitial until one has been shown.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour
{
    public ChartboostManager cbManager;

	void Start()
	{
	}

    void OnLevelWasLoaded(int level)
    {
		if (PlayerPrefs.GetInt("highestUnlockedLevel", 0) > 0 &&
		    PlayerPrefs.GetInt("payingUser", 0) == 0 &&
		    Application.loadedLevelName == "Map")
		{
			InvokeRepeating("CheckSecondaryNetworks", 1f, 1f);
		}
    }

	void CheckSecondaryNetworks()
	{
		// Free users: keep trying until an interstitial has been shown
		if (!cbManager.showedInterstitial)
		{
			cbManager.ShowInterstitial();
		}
		else
		{
			CancelInvoke("CheckSecondaryNetworks");
		}
	}
}

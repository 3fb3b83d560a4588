using UnityEngine;

public class FirstTutorialStart : MonoBehaviour
{
	public GameObject levelManagerRef;
	public GameObject calTut; // the calibration tutorial, which is a parent
	public GameObject skipTut;

	/// <summary>
	/// Returning players, with any level unlocked, get the skip tutorial. A first run gets the
	/// calibration tutorial.
	/// </summary>
	void Awake()
	{
		// for returning users
		if (PlayerPrefs.GetInt("highestUnlockedLevel", 0) > 0)
		{
			skipTut.SetActive(true);
			calTut.SetActive(false);
		}
		// if this is our first run through the app
		else
		{
			skipTut.SetActive(false);
			calTut.SetActive(true);
		}
	}

	void Start()
	{
		// The level music stays stopped from the first frame while this tutorial runs.
		if (levelManagerRef != null) levelManagerRef.audio.Stop();
	}

	void Update()
	{
		// Rather than break the script that disables stuff, we just shut the song down until
		// the tutorial is over...
		if (levelManagerRef != null) levelManagerRef.audio.Stop();
	}

	void OnDisable()
	{
		// Music resumes when this component is turned off or its object goes inactive.
		if (levelManagerRef != null) levelManagerRef.audio.Play();
	}
}

using UnityEngine;

/// <summary>
/// The quality QualityManager finds: High, then one step lower for each tier it drops, down to VeryLow.
/// </summary>
public enum Quality { VeryLow, Low, Medium, High }

/// <summary>
/// ExecuteInEditMode makes Start and Update run in the editor as well.
/// </summary>
[ExecuteInEditMode]
public class QualityManager : MonoBehaviour

{
	public float minAllowedFPS;
	public GameObject[] enabledForQuality1;
	public GameObject[] enabledForQuality2;
	public GameObject[] enabledForQuality3;
	public MonoBehaviour[] enabledScriptForQuality1;
	public MonoBehaviour[] enabledScriptForQuality2;
	public MonoBehaviour[] enabledScriptForQuality3;
	public MonoBehaviour[] enabledScriptForComputers; // Starfield and HighBeam effects... one extra for computers

	// Default settings
	private int qualityLevel = 1;
	public static Quality quality = Quality.High;

	// Variables to calculate the FPS
	private double lastInterval;
	private int frames = 0;
	/// <summary>
	/// FPS is averaged over windows of at least 1.8 s. For example, 54 frames in 1.8 s gives 30
	/// fps.
	/// </summary>
	private double updateInterval = 1.8f;
	private double fps;

	void Start()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;

		// Check For Platform - Set to Computer. Enable the computer-only scripts there,
		// disable them everywhere else.
		if (Application.platform == RuntimePlatform.MetroPlayerX86 ||
		    Application.platform == RuntimePlatform.OSXPlayer ||
		    Application.platform == RuntimePlatform.WindowsPlayer ||
		    Application.platform == RuntimePlatform.OSXEditor ||
		    Application.platform == RuntimePlatform.WindowsEditor)
		{
			for (int i=0; i<enabledScriptForComputers.Length; i++)
			{
				enabledScriptForComputers[i].enabled = true;
			}
		}
		else
		{
			for (int i=0; i<enabledScriptForComputers.Length; i++)
			{
				enabledScriptForComputers[i].enabled = false;
			}
		}

		// By the first check at 4 s, two FPS windows have completed, so fps is no longer its
		// starting 0.
		InvokeRepeating("CheckAndAdjust", 4f, 4f);
	}

	void CheckAndAdjust()
	{
		// Decrease quality and check again until quality is where it needs to be
		if (fps < minAllowedFPS)
		{
			switch (qualityLevel)
			{
			case 1:
				if (quality > Quality.VeryLow) quality--;
				if (enabledForQuality1.Length > 0)
				{
					for (int i=0; i<enabledForQuality1.Length; i++)
					{
						enabledForQuality1[i].SetActive(false);
					}
				}
				if (enabledScriptForQuality1.Length > 0)
				{
					for (int i=0; i<enabledScriptForQuality1.Length; i++)
					{
						enabledScriptForQuality1[i].enabled = false;
					}
				}
				break;
			case 2:
				if (quality > Quality.VeryLow) quality--;
				if (enabledForQuality2.Length > 0)
				{
					for (int i=0; i<enabledForQuality2.Length; i++)
					{
						enabledForQuality2[i].SetActive(false);
					}
				}		
				if (enabledScriptForQuality2.Length > 0)
				{
					for (int i=0; i<enabledScriptForQuality2.Length; i++)
					{
						enabledScriptForQuality2[i].enabled = false;
					}
				}
				break;
			case 3:
				if (quality > Quality.VeryLow) quality--;
				if (enabledForQuality3.Length > 0)
				{
					for (int i=0; i<enabledForQuality3.Length; i++)
					{
						enabledForQuality3[i].SetActive(false);
					}
				}
				if (enabledScriptForQuality3.Length > 0)
				{
					for (int i=0; i<enabledScriptForQuality3.Length; i++)
					{
						enabledScriptForQuality3[i].enabled = false;
					}
				}
				break;
			default:
				break;
			}
		}

		// The tier advances on every check. An fps exactly equal to minAllowedFPS drops nothing
		// but still moves on to the next tier.
		qualityLevel++;

		// Better? Shut it down yeah
		if (fps > minAllowedFPS || qualityLevel > 3)
		{
			enabled = false;
			return;
		}
	}

	void Update()
	{
		++frames;
		
		double timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			// realtimeSinceStartup ignores timeScale, so frames drawn while paused still count.
			fps = frames / (timeNow - lastInterval);
			frames = 0;
			lastInterval = timeNow;
		}
	}
}

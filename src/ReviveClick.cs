using UnityEngine;
using System.Collections;

/// <summary>
/// Spends one stored revive, plays the respawn effect, restores the ship to full health and closes
/// the revive GUI.
/// </summary>
public class ReviveClick : MonoBehaviour
{
	public GameObject respawnParticles;
	public GameObject reviveGui;
	public Transform shieldGuiTransform;
	public GameObject starship;
	public UILabel reviveNumLabel;
	public GameObject[] enableOnClick;
	public GameObject[] disableOnClick;

	private int revives;
	// Whether the user has tapped yes already. Set to true when OnClick starts a coroutine
	// Reset to false in OnEnable so we never lose our ability to continue
	private bool tappedYesAlready;
	private Health health;

	void OnEnable()
	{
		// Reread on each opening, so the label matches the stored count.
		health = starship.GetComponent<Health>();
		revives = PlayerPrefs.GetInt("reviveNum", 0);
		reviveNumLabel.text = revives.ToString();
		tappedYesAlready = false;
	}

	public void OnClick()
	{
		// WaitForSeconds runs on scaled time. With timeScale at 0 the coroutines below would never
		// continue.
		Time.timeScale = 1f;

		if (!tappedYesAlready)
		{
			tappedYesAlready = true;
			StartCoroutine(UpdateNums());
		}
	}

	IEnumerator UpdateNums()
	{
		// Bye bye number of revives...
		revives--;
		PlayerPrefs.SetInt("reviveNum", revives);
		reviveNumLabel.text = revives.ToString();
		// Waits 0.25 s of game time before the revive sequence starts.
		yield return new WaitForSeconds(0.25f);
		StartCoroutine(ReviveMe());
	}

	IEnumerator ReviveMe()
	{
		if (disableOnClick.Length > 0)
		{
			for (int i=0; i<disableOnClick.Length; i++)			
			{
				disableOnClick[i].SetActive(false);
			}
		}
		// Particle Effect
		Instantiate(respawnParticles, starship.transform.position, Quaternion.identity);
		// Wait for particles to play
		yield return new WaitForSeconds(1.7f);
		// Bring everything back...
		if (enableOnClick.Length > 0)
		{
			for (int i=0; i<enableOnClick.Length; i++)
			{
				enableOnClick[i].SetActive(true);
			}
		}

		// Set that baby up...
		health.health = health.maxHealth;
		// The ship is alive again before its Health component is turned back on.
		health.dead = false;
		health.enabled = true;
		// health equals maxHealth here, so the ratio is 1 and the shield bar is drawn at
		// shieldGuiScaleFull.
		shieldGuiTransform.localScale = new Vector3((health.health / health.maxHealth) * health.shieldGuiScaleFull,
                                                     shieldGuiTransform.localScale.y, 1f);
		// Shut her down
		reviveGui.SetActive(false);
	}
}

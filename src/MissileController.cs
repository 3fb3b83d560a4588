/*
 * Fires missiles when MissileClick raises onMissileButtonPushed. The stock is the missileNum count
 * in PlayerPrefs: each shot with stock left plays the sound, spawns bulletPrefab at this transform
 * and saves the decremented count. The label shows the stored count on start, on enable and after
 * each press.
 */
using UnityEngine;

public class MissileController : MonoBehaviour {
	public GameObject bulletPrefab;
	public UILabel missileLabel;

	float nextMissileCountdown;
	bool mAllowed;
	float nextMissileCountdownTime = 0.25f;

	// Use this for initialization
	void Start () {
		if (missileLabel == null){
			missileLabel = GameObject.Find("MissileButton/Label").GetComponent<UILabel>();
		}
		nextMissileCountdown = nextMissileCountdownTime;
		int missileNum = PlayerPrefs.GetInt("missileNum", 0);
		if (missileLabel != null){
			missileLabel.text = missileNum.ToString();
		}
	}
	
	// callback setup
	void OnEnable(){
		MissileClick.onMissileButtonPushed += onMissileButtonPushed;
		if (missileLabel == null){
			missileLabel = GameObject.Find("MissileButton/Label").GetComponent<UILabel>();
		}
		int missileNum = PlayerPrefs.GetInt("missileNum", 0);
		if (missileLabel != null){
			missileLabel.text = missileNum.ToString();
		}
	}
	
	void OnDisable(){
		MissileClick.onMissileButtonPushed -= onMissileButtonPushed;
	}

	/// <summary>
	/// Fires whatever bool is passed; at a count of 0 only the label is rewritten.
	/// </summary>
	void onMissileButtonPushed(bool missileFired){
		int missileNum = PlayerPrefs.GetInt("missileNum", 0);
		
		if (missileNum > 0){	
			this.audio.Play();
			Spawner.Spawn ( bulletPrefab, transform.position, transform.rotation);		
			missileNum--;
			PlayerPrefs.SetInt("missileNum", missileNum);
		}
		if (missileLabel != null){
			missileLabel.text = missileNum.ToString();
		}
	}
}

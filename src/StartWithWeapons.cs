/*
 * Overwrites the saved missile, revive, weapon and coin values with fixed starting amounts at
 * start.
 */
using UnityEngine;

public class StartWithWeapons : MonoBehaviour {
	void Start() {
		PlayerPrefs.SetInt("missileNum",5);
		PlayerPrefs.SetInt("reviveNum",2);
		PlayerPrefs.SetInt("weaponUpgrades3",4);
		PlayerPrefs.SetInt("currentWeapon",2);
		PlayerPrefs.SetInt("coinNum",0);
	}
}

/*
 * Handles a click on a weapon's upgrade button. If the saved coin count covers the upgrade price,
 * it plays a sound and raises the weapon's stored upgrade level by one. It then makes the weapon
 * the displayed and current one and deducts the price. Otherwise it shows a "not enough" popup
 * under a given transform. It shares its PlayerPrefs keys and the currentDisplayItem value with
 * WeaponSelect, which reads them each frame.
 */
using UnityEngine;

public class WeaponUpgrade : MonoBehaviour {
	public GameObject notEnoughPrefab;
	public Transform notEnoughPrefabTransform;

	public GameObject purchaseSound;

	public Globals.Weapons thisWeapon;

	public UILabel costUpgradeLabel;

	public string weaponUpgrade_x;
	public string W_x_Button;

	private int costUpgrade;
	private GameObject notEnoughInstance;

	
	private void Start()
	{
		// The price is parsed once from the label text at Start, so that text must be a plain
		// integer by then.
		costUpgrade = int.Parse(costUpgradeLabel.text);
	}

	public void OnClick()
	{
		if (PlayerPrefs.GetInt("coinNum", 0) >= costUpgrade)
		{
			Instantiate(purchaseSound);

			switch (thisWeapon)
			{
			case Globals.Weapons.badBeam:
				// Each paid click adds one level. An unset weaponUpgrades1 reads as 1 and becomes
				// 2, while the other keys read as 0 and become 1. WeaponSelect hides the upgrade
				// button once a level reaches 4.
				int numUpgrades = PlayerPrefs.GetInt("weaponUpgrades1", 1);
				PlayerPrefs.SetInt("weaponUpgrades1", numUpgrades + 1);
				break;
			case Globals.Weapons.beam:
				numUpgrades = PlayerPrefs.GetInt("weaponUpgrades2", 0);
				PlayerPrefs.SetInt("weaponUpgrades2", numUpgrades + 1);
				break;
			case Globals.Weapons.charge:
				numUpgrades = PlayerPrefs.GetInt("weaponUpgrades3", 0);
				PlayerPrefs.SetInt("weaponUpgrades3", numUpgrades + 1);
				break;
			case Globals.Weapons.rapidBoost:
				numUpgrades = PlayerPrefs.GetInt("weaponUpgrades4", 0);
				PlayerPrefs.SetInt("weaponUpgrades4", numUpgrades + 1);
				break;
			case Globals.Weapons.rapid:
				numUpgrades = PlayerPrefs.GetInt("weaponUpgrades5", 0);
				PlayerPrefs.SetInt("weaponUpgrades5", numUpgrades + 1);
				break;
			default:
				break;
			}
			
			UpgradesGuiManager.currentDisplayItem = W_x_Button;
			
			// WeaponSelect's Update checks this key against each weapon, so the upgraded weapon
			// shows as equipped there.
			PlayerPrefs.SetInt("currentWeapon", (int) thisWeapon);

			
			int currentCoins = PlayerPrefs.GetInt("coinNum", 0);
			// For example, 250 coins and an upgrade price of 200 leave 50.
			PlayerPrefs.SetInt("coinNum", currentCoins - costUpgrade);
		}
		else
		{
			notEnoughInstance = Instantiate(notEnoughPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			// The popup is parented before being placed, so it appears at the anchor's position.
			notEnoughInstance.transform.parent = notEnoughPrefabTransform;
			notEnoughInstance.transform.position = notEnoughPrefabTransform.position;
			notEnoughInstance.transform.localScale = new Vector3(1, 1, 1);
		}
	}
}

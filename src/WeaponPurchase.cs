/*
 * Handles a click on a weapon's buy button. If the saved coin count covers the price, it plays a
 * sound, stores the weapon as owned, makes it the displayed and current weapon, and deducts the
 * price. Otherwise it shows a "not enough" popup.
 */
using UnityEngine;

public class WeaponPurchase : MonoBehaviour {
	public GameObject notEnoughPrefab;
	public Transform notEnoughPrefabTransform;

	public GameObject purchaseSound;

	public Globals.Weapons thisWeapon;

	public UILabel costPurchaseLabel;

	public string weaponUpgrade_x;
	public string W_x_Button;

	private int costPurchase;
	private GameObject notEnoughInstance;
	
	
	private void Start()
	{
		// The price is read once, from the label text, so the label must hold a plain integer by
		// Start, or int.Parse throws.
		costPurchase = int.Parse(costPurchaseLabel.text);
	}

	public void OnClick()
	{
		if (PlayerPrefs.GetInt("coinNum", 0) >= costPurchase)
		{
			Instantiate(purchaseSound);

			switch (thisWeapon)
			{
			case Globals.Weapons.badBeam:
				// Level 1 marks the weapon owned, and WeaponSelect treats any level above 0 as
				// equippable.
				PlayerPrefs.SetInt("weaponUpgrades1", 1);
				break;
			case Globals.Weapons.beam:
				PlayerPrefs.SetInt("weaponUpgrades2", 1);
				break;
			case Globals.Weapons.charge:
				PlayerPrefs.SetInt("weaponUpgrades3", 1);
				break;
			case Globals.Weapons.rapidBoost:
				PlayerPrefs.SetInt("weaponUpgrades4", 1);
				break;
			case Globals.Weapons.rapid:
				PlayerPrefs.SetInt("weaponUpgrades5", 1);
				break;
			default:
				break;
			}
			
			// Pointing currentDisplayItem at this weapon's button makes that WeaponSelect show its
			// details on its next Update.
			UpgradesGuiManager.currentDisplayItem = W_x_Button;
			
			PlayerPrefs.SetInt("currentWeapon", (int) thisWeapon);

			int currentCoins = PlayerPrefs.GetInt("coinNum", 0);
			// For example, 120 coins and a price of 100 leave 20.
			PlayerPrefs.SetInt("coinNum", currentCoins - costPurchase);
		}
		else
		{
			notEnoughInstance = Instantiate(notEnoughPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			// The popup is parented before being placed, so it sits at the anchor's position
			// inside its hierarchy.
			notEnoughInstance.transform.parent = notEnoughPrefabTransform;
			notEnoughInstance.transform.position = notEnoughPrefabTransform.position;
			notEnoughInstance.transform.localScale = new Vector3(1, 1, 1);
		}
	}
}

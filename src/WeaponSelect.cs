using UnityEngine;

/// <summary>
/// One instance sits on each shop button, and its behaviour depends entirely on the GameObject's
/// name, such as "W1Button" or "S3Button". Renaming a button in the scene silently drops it into
/// the default case.
/// </summary>
public class WeaponSelect : MonoBehaviour {

	public GameObject weaponCostCoinIcon;
	public UILabel weaponCostTextIcon;
	public UILabel weaponCostLabel;
	public UILabel weaponUpgradeCostLabel;
	public UILabel itemDescriptionTitle;
	public UILabel itemDescription;
	public GameObject buyButton;
	public GameObject upgradeButton;

	public GameObject dimmer;

	public GameObject upgradeBox1;
	public GameObject upgradeBox2;
	public GameObject upgradeBox3;
	public GameObject upgradeBox4;

	public Transform weaponEquippedGui;
	public Transform shieldEquippedGui;
	public Transform selectGui;

	private int currentUpgradeLevel;
	private int prevUpgradeLevel;

	/// <summary>
	/// Hiding the shared panel on Awake stops every button from showing its details before one is
	/// chosen.
	/// </summary>
	public void Awake()
	{
		DisableStuff();
	}

	private void Start()
	{

		UpdateVisuals();
	}

	private void OnEnable()
	{
		UpdateVisuals();
	}

	/// <summary>
	/// Runs on Start and on each enable, so prices and levels are refreshed whenever the shop
	/// reopens.
	/// </summary>
	private void UpdateVisuals()
	{
		switch (transform.name) 
		{
		// W1 and S1 default to level 1 when no value is saved, so they count as owned from the
		// start; every other item defaults to 0, not owned.
		case "W1Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("weaponUpgrades1", 1);
			DisplayWeaponUpgrades(currentUpgradeLevel);
			// Prices here come from Globals, while the purchase scripts charge whatever their own
			// label shows, so the two must be kept equal by hand.
			weaponCostLabel.text = Globals.weaponCost1.ToString();
			weaponUpgradeCostLabel.text = Globals.weaponUpgradeCost1.ToString();	
			break;
			
		case "W2Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("weaponUpgrades2", 0);
			DisplayWeaponUpgrades(currentUpgradeLevel);
			weaponCostLabel.text = Globals.weaponCost2.ToString();
			weaponUpgradeCostLabel.text = Globals.weaponUpgradeCost2.ToString();	
			break;
			
		case "W3Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("weaponUpgrades3", 0);
			DisplayWeaponUpgrades(currentUpgradeLevel);
			weaponCostLabel.text = Globals.weaponCost3.ToString();
			weaponUpgradeCostLabel.text = Globals.weaponUpgradeCost3.ToString();	
			break;
			
		case "W4Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("weaponUpgrades4", 0);
			DisplayWeaponUpgrades(currentUpgradeLevel);
			weaponCostLabel.text = Globals.weaponCost4.ToString();
			weaponUpgradeCostLabel.text = Globals.weaponUpgradeCost4.ToString();	
			break;
			
		case "W5Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("weaponUpgrades5", 0);
			DisplayWeaponUpgrades(currentUpgradeLevel);
			weaponCostLabel.text = Globals.weaponCost5.ToString();
			weaponUpgradeCostLabel.text = Globals.weaponUpgradeCost5.ToString();	
			break;
			
		case "S1Button":
			// The shield path only sets the buy price; shields get no upgrade cost.
			DisplayShieldUpgrades(PlayerPrefs.GetInt("shieldUpgrades1", 1));
			weaponCostLabel.text = Globals.shieldCost1.ToString();	
			break;
			
		case "S2Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("shieldUpgrades2", 0);
			DisplayShieldUpgrades(currentUpgradeLevel);
			weaponCostLabel.text = Globals.shieldCost2.ToString();	
			break;
			
		case "S3Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("shieldUpgrades3", 0);
			DisplayShieldUpgrades(currentUpgradeLevel);
			weaponCostLabel.text = Globals.shieldCost3.ToString();	
			break;
			
		case "S4Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("shieldUpgrades4", 0);
			DisplayShieldUpgrades(currentUpgradeLevel);
			weaponCostLabel.text = Globals.shieldCost4.ToString();	
			break;
			
		case "MButton":
			// Missiles and revives are counted items with no upgrade levels, so the level is
			// cleared.
			currentUpgradeLevel = 0;
			DisplayMissileUpgrades(PlayerPrefs.GetInt("missileNum", 0));
			weaponCostLabel.text = Globals.missileCost.ToString();	
			break;
			
		case "ReviveButton":
			currentUpgradeLevel = 0;
			DisplayReviveUpgrades(PlayerPrefs.GetInt("reviveNum", 0));
			weaponCostLabel.text = Globals.reviveCost.ToString();
			break;
		default:
			break;
		}
		
	}
	/// <summary>
	/// Every button polls each frame. The button named in UpgradesGuiManager.currentDisplayItem
	/// shows its own details, and every other button hides its own.
	/// </summary>
	private void Update()
	{
		
		switch (transform.name) 
		{
			
		case "W1Button":
			currentUpgradeLevel = 1;
			currentUpgradeLevel = PlayerPrefs.GetInt("weaponUpgrades1", 1);
			// This re-equips the saved weapon each frame, so the equipped marker follows a change
			// made elsewhere, such as a purchase, without a click.
			if (PlayerPrefs.GetInt("currentWeapon") == (int) Globals.Weapons.badBeam) //if current weapon selected is 0, check for upgrade levels and constantly update while on it
			{
				SetWeaponEquip(Globals.Weapons.badBeam, PlayerPrefs.GetInt("weaponUpgrades1", 1));
			}
			if (UpgradesGuiManager.currentDisplayItem == "W1Button")//if the current upgrade selections is button W_1, display it
			{
				DisplayWeaponUpgrades(currentUpgradeLevel);
			}
			else //disable other weapons
			{
				// Each button has its own price labels, texts and Buy/Upgrade buttons, so a button
				// that is not selected switches its own off here.
				DisableStuff();
			}
			break;
			
		case "W2Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("weaponUpgrades2", 0);
			if (PlayerPrefs.GetInt("currentWeapon") == (int) Globals.Weapons.beam) //if current weapon selected is 1, check for upgrade levels and constantly update while on it
			{
				SetWeaponEquip(Globals.Weapons.beam, currentUpgradeLevel);
			}
			if (UpgradesGuiManager.currentDisplayItem == "W2Button")//if the current upgrade selections is button W_2, display it
			{
				DisplayWeaponUpgrades(PlayerPrefs.GetInt("weaponUpgrades2", 0));
			}
			else //disable other weapons
			{
				DisableStuff();
			}
			break;
			
		case "W3Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("weaponUpgrades3", 0);
			if (PlayerPrefs.GetInt("currentWeapon") == (int) Globals.Weapons.charge) //if current weapon selected is 2, check for upgrade levels and constantly update while on it
			{
				SetWeaponEquip(Globals.Weapons.charge, currentUpgradeLevel);
			}
			if (UpgradesGuiManager.currentDisplayItem == "W3Button")//if the current upgrade selections is button W_3, display it
			{
				DisplayWeaponUpgrades(PlayerPrefs.GetInt("weaponUpgrades3", 0));
			}
			else //disable other weapons
			{
				DisableStuff();
			}
			break;
			
		case "W4Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("weaponUpgrades4", 0);
			if (PlayerPrefs.GetInt("currentWeapon") == (int) Globals.Weapons.rapidBoost) //if current weapon selected is 3, check for upgrade levels and constantly update while on it
			{
				SetWeaponEquip(Globals.Weapons.rapidBoost, currentUpgradeLevel);
			}
			if (UpgradesGuiManager.currentDisplayItem == "W4Button")//if the current upgrade selections is button W_4, display it
			{
				DisplayWeaponUpgrades(PlayerPrefs.GetInt("weaponUpgrades4", 0));
			}
			else //disable other weapons
			{
				DisableStuff();
			}
			break;
			
		case "W5Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("weaponUpgrades5", 0);
			if (PlayerPrefs.GetInt("currentWeapon") == (int) Globals.Weapons.rapid) //if current weapon selected is 4, check for upgrade levels and constantly update while on it
			{
				SetWeaponEquip(Globals.Weapons.rapid, currentUpgradeLevel);
			}
			if (UpgradesGuiManager.currentDisplayItem == "W5Button")//if the current upgrade selections is button W_5, display it
			{
				DisplayWeaponUpgrades(PlayerPrefs.GetInt("weaponUpgrades5", 0));
			}
			else //disable other weapons
			{
				DisableStuff();
			}
			break;
			
			
		case "S1Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("shieldUpgrades1", 1); 
			// Shields follow the same pattern through currentShield; selecting a shield does not
			// change the weapon selection.
			if (PlayerPrefs.GetInt("currentShield") == (int) Globals.Shields.shieldOrig) //if current shield selected is 0, check for upgrade levels and constantly update while on it
			{
				SetShieldEquip(Globals.Shields.shieldOrig, currentUpgradeLevel);
			}
			if (UpgradesGuiManager.currentDisplayItem == "S1Button")//if the current upgrade selections is button S_1, display it
			{
				DisplayShieldUpgrades(PlayerPrefs.GetInt("shieldUpgrades1", 1));
			}
			else //disable other shields
			{
				DisableStuff();
			}
			break;
			
		case "S2Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("shieldUpgrades2", 0);
			if (PlayerPrefs.GetInt("currentShield") == (int) Globals.Shields.shieldRecharge) //if current shield selected is 1, check for upgrade levels and constantly update while on it
			{
				SetShieldEquip(Globals.Shields.shieldRecharge, currentUpgradeLevel);
			}
			if (UpgradesGuiManager.currentDisplayItem == "S2Button")//if the current upgrade selections is button S_2, display it
			{
				DisplayShieldUpgrades(PlayerPrefs.GetInt("shieldUpgrades2", 0));
			}
			else //disable other shields
			{
				DisableStuff();
			}
			break;
			
		case "S3Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("shieldUpgrades3", 0);
			if (PlayerPrefs.GetInt("currentShield") == (int) Globals.Shields.shieldNoRecharge) //if current shield selected is 2, check for upgrade levels and constantly update while on it
			{
				SetShieldEquip(Globals.Shields.shieldNoRecharge, currentUpgradeLevel);
			}
			if (UpgradesGuiManager.currentDisplayItem == "S3Button")//if the current upgrade selections is button S_3, display it
			{
				DisplayShieldUpgrades(PlayerPrefs.GetInt("shieldUpgrades3", 0));
			}
			else //disable other shields
			{
				DisableStuff();
			}
			break;
			
		case "S4Button":
			currentUpgradeLevel = PlayerPrefs.GetInt("shieldUpgrades4", 0);
			if (PlayerPrefs.GetInt("currentShield") == (int) Globals.Shields.shieldInfiniteRecharge) //if current shield selected is 3, check for upgrade levels and constantly update while on it
			{
				SetShieldEquip(Globals.Shields.shieldInfiniteRecharge, currentUpgradeLevel);
			}
			if (UpgradesGuiManager.currentDisplayItem == "S4Button")//if the current upgrade selections is button S_4, display it
			{
				DisplayShieldUpgrades(PlayerPrefs.GetInt("shieldUpgrades4", 0));
			}
			else //disable other shields
			{
				DisableStuff();
			}
			break;
			
		case "MButton":
			if (UpgradesGuiManager.currentDisplayItem == "MButton")//if the current upgrade selections is button MButton, display it
			{
				DisplayMissileUpgrades(PlayerPrefs.GetInt("missileNum", 0));
			}
			else
			{
				DisableStuff();
			}
			break;
			
		case "ReviveButton":
			if (UpgradesGuiManager.currentDisplayItem == "ReviveButton")//if the current upgrade selections is button ReviveButton, display it
			{
				DisplayReviveUpgrades(PlayerPrefs.GetInt("reviveNum", 0));
			}
			else
			{
				DisableStuff();
			}
			break;
			
		// An unrecognised button name only ever hides the shared panel.
		default:
			DisableStuff();
			break;
		}
	}
	public void OnClick()
	{
		// The panel is cleared first so the previous item's buttons never linger. The newly
		// selected button's Update turns them on again.
		DisableStuff(); //disable the upgrade visuals ....  they'll get enabled next update
		switch (transform.name) 
		{
			
		case "W1Button":
			// Clicking always marks the item as displayed, but it only equips it when owned (level
			// above 0). An unowned item is shown with its buy button.
			SetWeaponEquip(Globals.Weapons.badBeam, PlayerPrefs.GetInt("weaponUpgrades1", 1));
			UpgradesGuiManager.currentDisplayItem = "W1Button";
			break;
			
		case "W2Button":
			SetWeaponEquip(Globals.Weapons.beam, PlayerPrefs.GetInt("weaponUpgrades2", 0));
			UpgradesGuiManager.currentDisplayItem = "W2Button";
			break;
			
		case "W3Button":
			SetWeaponEquip(Globals.Weapons.charge, PlayerPrefs.GetInt("weaponUpgrades3", 0));
			UpgradesGuiManager.currentDisplayItem = "W3Button";
			break;
			
		case "W4Button":
			SetWeaponEquip(Globals.Weapons.rapidBoost, PlayerPrefs.GetInt("weaponUpgrades4", 0));
			UpgradesGuiManager.currentDisplayItem = "W4Button";
			break;
			
		case "W5Button":
			SetWeaponEquip(Globals.Weapons.rapid, PlayerPrefs.GetInt("weaponUpgrades5", 0));
			UpgradesGuiManager.currentDisplayItem = "W5Button";
			break;
			
			
		case "S1Button":
			SetShieldEquip(Globals.Shields.shieldOrig, PlayerPrefs.GetInt("shieldUpgrades1", 1));
			UpgradesGuiManager.currentDisplayItem = "S1Button";
			break;
			
		case "S2Button":
			SetShieldEquip(Globals.Shields.shieldRecharge, PlayerPrefs.GetInt("shieldUpgrades2", 0));
			UpgradesGuiManager.currentDisplayItem = "S2Button";
			break;
			
		case "S3Button":
			SetShieldEquip(Globals.Shields.shieldNoRecharge, PlayerPrefs.GetInt("shieldUpgrades3", 0));
			UpgradesGuiManager.currentDisplayItem = "S3Button";
			break;
			
		case "S4Button":
			SetShieldEquip(Globals.Shields.shieldInfiniteRecharge, PlayerPrefs.GetInt("shieldUpgrades4", 0));
			UpgradesGuiManager.currentDisplayItem = "S4Button";
			break;
			
		// Missiles and revives are never equipped; clicking only shows their panel.
		case "MButton":
			UpgradesGuiManager.currentDisplayItem = "MButton";
			break;
			
		case "ReviveButton":
			UpgradesGuiManager.currentDisplayItem = "ReviveButton";
			break;
		default:
			break;
		}
	}
	
	
	/// <summary>
	/// The equip is stored in both the runtime Globals and PlayerPrefs, and the marker is moved
	/// onto this button. A level of 0 or below changes nothing.
	/// </summary>
	private void SetWeaponEquip(Globals.Weapons weapon, int upgradeLevel)
	{
		if (upgradeLevel > 0) //if the player has this item, we set it as the current item
		{
			Globals.currentWeapon = weapon;
			PlayerPrefs.SetInt("currentWeapon", (int) weapon);
			weaponEquippedGui.position = transform.position;
		}
		
	}
	
	private void SetShieldEquip(Globals.Shields shield, int upgradeLevel)
	{
		if (upgradeLevel > 0) //if the player has this item, we set it as the current item
		{
			Globals.currentShield = shield;
			PlayerPrefs.SetInt("currentShield", (int) shield);
			shieldEquippedGui.position = transform.position;
		}
		
	}
	
	/// <summary>
	/// Levels 1–3 show the upgrade price and button, level 4 shows no price, and 0 shows the buy
	/// price with the dimmer. A level above 4 or below 0 falls into the unowned branch and shows
	/// Buy again.
	/// </summary>
	private void DisplayWeaponUpgrades(int upgradeLevel)
	{
		selectGui.transform.position = transform.position; //make sure the select things are right
		
		
		// Four upgrade boxes means this is the maximum level, so the upgrade button is hidden.
		if (upgradeLevel == 4) //if the player has all four upgrades, display until this selection
		{
			weaponCostLabel.gameObject.SetActive(false);
			weaponUpgradeCostLabel.gameObject.SetActive(false);
			itemDescriptionTitle.gameObject.SetActive(true);
			itemDescription.gameObject.SetActive(true);
			weaponCostCoinIcon.gameObject.SetActive(false);
			weaponCostTextIcon.gameObject.SetActive(false);
			buyButton.SetActive(false);
			upgradeButton.SetActive(false);
			
			dimmer.SetActive(false);
			
			upgradeBox1.SetActive(true);
			upgradeBox2.SetActive(true);
			upgradeBox3.SetActive(true);
			upgradeBox4.SetActive(true);
		}
		else if (upgradeLevel == 3) //if the player has three upgrades, display until this selection
		{
			weaponCostLabel.gameObject.SetActive(false);
			weaponUpgradeCostLabel.gameObject.SetActive(true);
			itemDescriptionTitle.gameObject.SetActive(true);
			itemDescription.gameObject.SetActive(true);
			weaponCostCoinIcon.gameObject.SetActive(true);
			weaponCostTextIcon.gameObject.SetActive(true);
			buyButton.SetActive(false);
			upgradeButton.SetActive(true);
			
			dimmer.SetActive(false);
			
			upgradeBox1.SetActive(true);
			upgradeBox2.SetActive(true);
			upgradeBox3.SetActive(true);
			upgradeBox4.SetActive(false);
		}
		else if (upgradeLevel == 2) //if the player has two upgrades, display until this selection
		{
			weaponCostLabel.gameObject.SetActive(false);
			weaponUpgradeCostLabel.gameObject.SetActive(true);
			itemDescription.gameObject.SetActive(true);
			itemDescriptionTitle.gameObject.SetActive(true);
			
			weaponCostCoinIcon.gameObject.SetActive(true);
			weaponCostTextIcon.gameObject.SetActive(true);
			buyButton.SetActive(false);
			upgradeButton.SetActive(true);
			
			dimmer.SetActive(false);
			
			upgradeBox1.SetActive(true);
			upgradeBox2.SetActive(true);
			upgradeBox3.SetActive(false);
			upgradeBox4.SetActive(false);
		}
		else if (upgradeLevel == 1) 
		{
			weaponCostLabel.gameObject.SetActive(false);
			weaponUpgradeCostLabel.gameObject.SetActive(true);
			itemDescriptionTitle.gameObject.SetActive(true);
			itemDescription.gameObject.SetActive(true);
			
			weaponCostCoinIcon.gameObject.SetActive(true);
			weaponCostTextIcon.gameObject.SetActive(true);
			buyButton.SetActive(false);
			upgradeButton.SetActive(true);
			dimmer.SetActive(false);
			
			upgradeBox1.SetActive(true);
			upgradeBox2.SetActive(false);
			upgradeBox3.SetActive(false);
			upgradeBox4.SetActive(false);
		}
		else
		{
			// Unowned items are dimmed and show the purchase price instead of the upgrade price.
			weaponCostLabel.gameObject.SetActive(true);
			weaponUpgradeCostLabel.gameObject.SetActive(false);
			itemDescriptionTitle.gameObject.SetActive(true);
			itemDescription.gameObject.SetActive(true);
			
			weaponCostCoinIcon.gameObject.SetActive(true);
			weaponCostTextIcon.gameObject.SetActive(true);
			buyButton.SetActive(true);
			upgradeButton.SetActive(false);
			
			dimmer.SetActive(true);
			
			upgradeBox1.SetActive(false);
			upgradeBox2.SetActive(false);
			upgradeBox3.SetActive(false);
			upgradeBox4.SetActive(false);
		}
	}
	
	/// <summary>
	/// Shields have no levels: only level exactly 1 counts as owned, and any other value, including
	/// 2, shows the buy state.
	/// </summary>
	private void DisplayShieldUpgrades(int upgradeLevel)
	{
		selectGui.transform.position = transform.position; //make sure the select things are right
		
		if (upgradeLevel == 1) 
		{
			weaponCostLabel.gameObject.SetActive(false);
			weaponUpgradeCostLabel.gameObject.SetActive(false);
			itemDescriptionTitle.gameObject.SetActive(true);
			itemDescription.gameObject.SetActive(true);
			
			weaponCostCoinIcon.gameObject.SetActive(false);
			weaponCostTextIcon.gameObject.SetActive(false);
			buyButton.SetActive(false);
			upgradeButton.SetActive(false);
			dimmer.SetActive(false);
		}
		else
		{
			weaponCostLabel.gameObject.SetActive(true);
			weaponUpgradeCostLabel.gameObject.SetActive(false);
			itemDescriptionTitle.gameObject.SetActive(true);
			itemDescription.gameObject.SetActive(true);
			
			weaponCostCoinIcon.gameObject.SetActive(true);
			weaponCostTextIcon.gameObject.SetActive(true);
			buyButton.SetActive(true);
			upgradeButton.SetActive(false);
			dimmer.SetActive(true);
		}
	}

	/// <summary>
	/// The count passed in is not used; the panel looks the same whatever the stock.
	/// </summary>
	private void DisplayMissileUpgrades(int mNum)
	{
		selectGui.transform.position = transform.position; //make sure the select things are right
		
		weaponCostLabel.gameObject.SetActive(true);
		weaponUpgradeCostLabel.gameObject.SetActive(false);
		itemDescriptionTitle.gameObject.SetActive(true);
		itemDescription.gameObject.SetActive(true);
		
		weaponCostCoinIcon.gameObject.SetActive(true);
		weaponCostTextIcon.gameObject.SetActive(true);
		buyButton.SetActive(true);
		upgradeButton.SetActive(false);
		
		dimmer.SetActive(false);
		
		
	}

	/// <summary>
	/// The count passed in is not used here either.
	/// </summary>
	private void DisplayReviveUpgrades(int rNum)
	{
		selectGui.transform.position = transform.position; //make sure the select things are right
		
		weaponCostLabel.gameObject.SetActive(true);
		weaponUpgradeCostLabel.gameObject.SetActive(false);
		itemDescriptionTitle.gameObject.SetActive(true);
		itemDescription.gameObject.SetActive(true);
		
		weaponCostCoinIcon.gameObject.SetActive(true);
		weaponCostTextIcon.gameObject.SetActive(true);
		buyButton.SetActive(true);
		upgradeButton.SetActive(false);
		
		dimmer.SetActive(false);
		
	}
	
	
	
	//--------------------------------------Disabling stuff-----------------------------------------------------
	
	
	
	private void DisableStuff()
	{
		weaponCostLabel.gameObject.SetActive(false);
		weaponUpgradeCostLabel.gameObject.SetActive(false);
		itemDescription.gameObject.SetActive(false);
		itemDescriptionTitle.gameObject.SetActive(false);
		buyButton.SetActive(false);
		upgradeButton.SetActive(false);
	}
}

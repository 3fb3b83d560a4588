/*
 * Lays out the map scene's buttons and panels in code. The tests then check their slide positions,
 * the levels loaded on Escape or Menu, the shop buttons' Buy and Upgrade states, what buying and
 * upgrading cost, and when free players see an interstitial. Map button positions are world
 * positions: the map's off point is at x 100 and its sub on point at x 3. The shop tests use only
 * PlayerPrefs, the shared UpgradesGuiManager.currentDisplayItem and GUI active flags, without the
 * map scene.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The level map and the upgrades shop.
/// </summary>
public class MapTests : SceneTest
{
	MapSceneManager map;
	UpgradesGuiManager upgrades;
	/// <summary>
	/// Shared by every button ShopButton makes, so a test can watch one dimmer and one equipped
	/// marker.
	/// </summary>
	GameObject dimmer;
	Transform equipped;

	/// <summary>
	/// Like the home menu's buttons, but with an AudioSource as well. The position is local to the
	/// parent, or to the scene root when no parent is given.
	/// </summary>
	Transform MapButton(string name, Vector3 position, Transform parent = null)
	{
		GameObject button = Make(name, parent, position);
		button.AddComponent<Collider>();
		button.AddComponent<AudioSource>();
		button.AddComponent<Renderer>();
		button.AddComponent<FlashButton>();
		return button.transform;
	}

	void MapScene()
	{
		// Splash and Home are registered as empty scenes so loads from the map have somewhere to
		// go.
		Engine.AddScene("Splash", delegate {});
		Engine.AddScene("Home", delegate {});
		Add<AudioSource>("BackgroundMusic");
		map = Add<MapSceneManager>("MapSceneManager");
		map.mainCam = MainCamera();
		map.onScreenPoint = Make("On", null, new Vector3(0f, 0f, 10f)).transform;
		map.offScreenPoint = Make("Off", null, new Vector3(100f, 0f, 10f)).transform;
		// Sub-panel buttons slide to x 3; their off point is the map's off point at x 100.
		map.subOnScreenPoint = Make("SubOn", null, new Vector3(3f, 0f, 10f)).transform;
		map.subOffScreenPoint = map.offScreenPoint;
		map.groupTransform1 = Make("Group1").transform;
		map.groupTransform2 = Make("Group2").transform;
		map.levelGroupTransform = Make("Levels").transform;
		map.upgradeButtonTransform = MapButton("Upgrades", new Vector3(0f, 2f, 10f));
		map.menuButtonTransform = MapButton("Menu", new Vector3(0f, -2f, 10f));
		// The map button lives inside Group2, which the upgrades test expects at x 0 while the
		// panel is open.
		map.mapButtonTransform = MapButton("MapButton", new Vector3(0f, -4f, 0f), map.groupTransform2);
		upgrades = Add<UpgradesGuiManager>("UpgradesGui");
		// The upgrades panel slides between y 0 and y 50 at z 20.
		upgrades.onPos = Make("UpgradesOn", null, new Vector3(0f, 0f, 20f)).transform;
		upgrades.offPos = Make("UpgradesOff", null, new Vector3(0f, 50f, 20f)).transform;
		map.upgradesGuiObject = upgrades.transform;
		map.tweenAlphaLoading = Add<TweenAlpha>("Loading");
		map.loadingText = Make("LoadingText");
	}

	[Fact]
	public void UpgradesPanelSlidesOnAndEscapeGoesBackThenLeaves()
	{
		MapScene();
		Play(1.5f);
		// After 1.5 s the upgrade button has slid to the sub on point's x of 3.
		Assert.Equal(3f, map.upgradeButtonTransform.position.x);
		Tap(map.upgradeButtonTransform);
		Play(1.5f);
		Assert.Equal(upgrades.onPos.position, upgrades.transform.position);
		Assert.Equal(0f, map.groupTransform2.position.x);
		// The first Escape closes the upgrades panel and brings the upgrade button back. The
		// second, with nothing open, loads Home within a frame.
		Input.PressKey(KeyCode.Escape);
		Play(1.5f);
		Assert.Equal(upgrades.offPos.position, upgrades.transform.position);
		Assert.Equal(3f, map.upgradeButtonTransform.position.x);
		Input.PressKey(KeyCode.Escape);
		Frame();
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeOnTheOpeningMapLeaves()
	{
		MapScene();
		Play(1.5f);
		Input.PressKey(KeyCode.Escape);
		Frame();
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonFadesOutToHome()
	{
		MapScene();
		Play(1.5f);
		// The menu button fades out before loading: no level is loaded at 0.5 s, and Home is
		// loaded by 1.2 s.
		Tap(map.menuButtonTransform);
		Play(0.5f);
		Assert.Equal("", Application.loadedLevelName);
		Play(0.7f);
		Assert.Equal("Home", Application.loadedLevelName);
	}

	/// <summary>
	/// A shop button with its own prices, texts and Buy/Upgrade buttons; the dimmer and the
	/// equipped marker are shared.
	/// </summary>
	WeaponSelect ShopButton(string name, float x)
	{
		WeaponSelect select = Add<WeaponSelect>(name, new Vector3(x, 0f, 0f));
		select.weaponCostCoinIcon = Make("CoinIcon");
		select.weaponCostTextIcon = Add<UILabel>("CoinText");
		select.weaponCostLabel = Add<UILabel>("Cost");
		select.weaponUpgradeCostLabel = Add<UILabel>("UpgradeCost");
		select.itemDescriptionTitle = Add<UILabel>("Title");
		select.itemDescription = Add<UILabel>("Description");
		select.buyButton = Make("Buy");
		select.upgradeButton = Make("Upgrade");
		// The first call makes the dimmer and later calls reuse it. The same holds for the
		// equipped marker, which starts at (9, 9, 9) so that a move to a button's x shows.
		select.dimmer = dimmer = dimmer ?? Make("Dimmer");
		// All four upgrade boxes are one object.
		select.upgradeBox1 = select.upgradeBox2 = select.upgradeBox3 = select.upgradeBox4 = Make("Box");
		select.weaponEquippedGui = equipped = equipped ?? Make("Equipped", null, new Vector3(9f, 9f, 9f)).transform;
		select.shieldEquippedGui = select.selectGui = Make("Marker").transform;
		return select;
	}

	[Fact]
	public void ShopButtonsShowBuyOrUpgradeAndEquipWhatIsOwned()
	{
		// Rapid starts equipped. W1 at x 0 and W2 at x 2 give the equipped marker two distinct
		// targets.
		PlayerPrefs.SetInt("currentWeapon", (int)Globals.Weapons.rapid);
		WeaponSelect w1 = ShopButton("W1Button", 0f), w2 = ShopButton("W2Button", 2f);
		Frame();
		// W2 is not owned. Clicking it makes it the displayed item and shows its Buy button, the
		// dimmer and its price. It shows no Upgrade button and leaves the marker at x 9.
		w2.SendMessage("OnClick");
		Frame();
		Assert.Equal("W2Button", UpgradesGuiManager.currentDisplayItem);
		Assert.True(w2.buyButton.activeSelf && dimmer.activeSelf);
		Assert.False(w2.upgradeButton.activeSelf || w1.upgradeButton.activeSelf);
		Assert.Equal(Globals.weaponCost2.ToString(), w2.weaponCostLabel.text);
		Assert.True(w2.weaponCostLabel.gameObject.activeSelf);
		Assert.Equal(9f, equipped.position.x);
		// Clicking W1 equips badBeam at once and moves the marker to its x of 0. After a frame W1
		// shows its upgrade price, and W2's Buy controls are gone.
		w1.SendMessage("OnClick");
		Assert.Equal((int)Globals.Weapons.badBeam, PlayerPrefs.GetInt("currentWeapon"));
		Assert.Equal(0f, equipped.position.x);
		Frame();
		Assert.True(w1.upgradeButton.activeSelf && w1.weaponUpgradeCostLabel.gameObject.activeSelf);
		Assert.False(w2.buyButton.activeSelf || w2.weaponCostLabel.gameObject.activeSelf);
		// With weaponUpgrades2 at 1, clicking W2 shows its Upgrade button instead of Buy. It also
		// hides W1's Upgrade button, clears the dimmer and moves the marker to x 2.
		PlayerPrefs.SetInt("weaponUpgrades2", 1);
		w2.SendMessage("OnClick");
		Frame();
		Assert.True(w2.upgradeButton.activeSelf);
		Assert.False(w1.upgradeButton.activeSelf || w1.weaponUpgradeCostLabel.gameObject.activeSelf);
		Assert.False(w2.buyButton.activeSelf || dimmer.activeSelf);
		Assert.Equal(2f, equipped.position.x);
	}

	/// <summary>
	/// A buy or upgrade button for the beam, with its price label; both kinds have the same fields.
	/// </summary>
	MonoBehaviour Shop(System.Type kind, string cost)
	{
		// WeaponPurchase and WeaponUpgrade share these public fields apart from the price label,
		// so they are set by name through reflection. The price label's text is the cost that the
		// click compares with the saved coins.
		MonoBehaviour shop = (MonoBehaviour)Make("Shop").AddComponent(kind);
		System.Action<string, object> set = (field, value) => kind.GetField(field).SetValue(shop, value);
		UILabel price = Add<UILabel>("Price");
		price.text = cost;
		set(kind == typeof(WeaponPurchase) ? "costPurchaseLabel" : "costUpgradeLabel", price);
		set("notEnoughPrefab", Engine.Prefab("NotEnough"));
		set("notEnoughPrefabTransform", Make("Anchor", null, new Vector3(1f, 2f, 3f)).transform);
		set("purchaseSound", Engine.Prefab("Kaching"));
		set("W_x_Button", "W2Button");
		set("thisWeapon", Globals.Weapons.beam);
		// One frame lets the component start before the caller clicks it.
		Frame();
		return shop;
	}

	[Fact]
	public void BuyingAWeaponWithExactlyEnoughCoinsChargesAndEquipsIt()
	{
		// 500 coins against a price of 500: the purchase goes through, leaving 0 coins. It sets
		// weaponUpgrades2 to 1, equips the beam and makes W2Button the displayed item.
		PlayerPrefs.SetInt("coinNum", 500);
		Shop(typeof(WeaponPurchase), "500").SendMessage("OnClick");
		Assert.Equal(0, PlayerPrefs.GetInt("coinNum"));
		Assert.Equal(1, PlayerPrefs.GetInt("weaponUpgrades2"));
		Assert.Equal((int)Globals.Weapons.beam, PlayerPrefs.GetInt("currentWeapon"));
		Assert.Equal("W2Button", UpgradesGuiManager.currentDisplayItem);
	}

	[Fact]
	public void UpgradingAWeaponRaisesItsLevelAndCharges()
	{
		// Going from level 2 to 3 at a price of 300: 1000 coins become 700, and the beam is
		// equipped.
		PlayerPrefs.SetInt("coinNum", 1000);
		PlayerPrefs.SetInt("weaponUpgrades2", 2);
		Shop(typeof(WeaponUpgrade), "300").SendMessage("OnClick");
		Assert.Equal(700, PlayerPrefs.GetInt("coinNum"));
		Assert.Equal(3, PlayerPrefs.GetInt("weaponUpgrades2"));
		Assert.Equal((int)Globals.Weapons.beam, PlayerPrefs.GetInt("currentWeapon"));
	}

	[Theory]
	[InlineData(typeof(WeaponPurchase))]
	[InlineData(typeof(WeaponUpgrade))]
	public void TooFewCoinsShowNotEnoughAndChargeNothing(System.Type kind)
	{
		// 299 coins against 300 fails for both kinds. Nothing is charged, no upgrade level is
		// saved, and NotEnough is spawned as a child of the anchor at its position (1, 2, 3).
		PlayerPrefs.SetInt("coinNum", 299);
		Shop(kind, "300").SendMessage("OnClick");
		Assert.Equal(299, PlayerPrefs.GetInt("coinNum"));
		Assert.False(PlayerPrefs.HasKey("weaponUpgrades2"));
		Transform notEnough = GameObject.Find("Anchor/NotEnough(Clone)").transform;
		Assert.Equal(new Vector3(1f, 2f, 3f), notEnough.position);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void FreePlayersGetAnInterstitialOnTheMap(int payingUser, bool shown)
	{
		ChartboostManager ads = null;
		Engine.AddScene("Map", delegate
		{
			ads = new GameObject("Chartboost").AddComponent<ChartboostManager>();
			new GameObject("Popups").AddComponent<PopupManager>().cbManager = ads;
		});
		// The Map scene holds only the popup manager and its ads manager. A free player
		// (payingUser 0) gets the interstitial within 1.2 s; a paying one (1) does not.
		PlayerPrefs.SetInt("highestUnlockedLevel", 1);
		PlayerPrefs.SetInt("payingUser", payingUser);
		Application.LoadLevel("Map");
		Play(1.2f);
		Assert.Equal(shown, ads.showedInterstitial);
	}
}

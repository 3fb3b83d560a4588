/*
 * Builds level pieces from SceneTest.Level and small hand-made objects, fires their OnClick,
 * trigger and key events, and checks the saved counts in PlayerPrefs, the labels, Time.timeScale
 * and which objects survive. A destroyed Unity object compares as false, so Assert.False(x) is how
 * the tests check that a pickup, the ship or a trigger is gone. Several tests set Time.timeScale
 * to 1 or 0 by hand to put the scene in the paused or running state the next click expects.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Missiles, pickups, coins, reviving, pausing and the tutorials of a level.
/// </summary>
public class LevelTests : SceneTest
{
	[Fact]
	public void MissileButtonFiresFromTheShip()
	{
		// Level(2) saves two missiles, and the label shows "2" once the scene has run a few
		// frames.
		Level(2);
		Play(0.1f);
		Assert.Equal("2", missileLabel.text);
		// One click takes a missile off both the label and the saved count, plays the ship's sound
		// and spawns the missile at the ship's position.
		missileClick.SendMessage("OnClick");
		Assert.Equal("1", missileLabel.text);
		Assert.Equal(1, PlayerPrefs.GetInt("missileNum"));
		Assert.True(ship.audio.isPlaying);
		Assert.Equal(ship.transform.position, GameObject.Find("Missile(Clone)").transform.position);
	}

	[Fact]
	public void NoMissileTutorialOnLevel1AndNoMissilesOnceTheBossIsDead()
	{
		// With no missiles the click shows the tutorial and pauses the game by setting timeScale
		// to 0.
		Level(0);
		GameObject tutorial = Make("NoMissileTutorial");
		tutorial.SetActive(false);
		missileClick.tutorial = tutorial;
		Play(0.1f);
		missileClick.SendMessage("OnClick");
		Assert.True(tutorial.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// Unpaused by hand so the next click runs in normal time. Once the boss is dead a click
		// spends nothing, leaving the three saved missiles.
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("missileNum", 3);
		LevelManager.levelState = LevelManager.LevelState.BOSS_DEAD;
		missileClick.SendMessage("OnClick");
		Assert.Equal(3, PlayerPrefs.GetInt("missileNum"));
	}

	[Fact]
	public void PickupsAddMissiles()
	{
		Level(0);
		// The trigger sits at the ship's position, so the pickup fires on the first physics
		// frames: the first AddAMissile raises the count from 0 to 1.
		Box("AddAMissile", ship.transform.position, true).AddComponent<AddAMissile>().missileLabel = missileLabel;
		Play(0.1f);
		Assert.Equal("1", missileLabel.text);
		// A second AddAMissile leaves the saved count at 1. A MissileCollect pickup still adds
		// one, making 2, and destroys itself.
		Box("AddAnother", ship.transform.position, true).AddComponent<AddAMissile>().missileLabel = missileLabel;
		Play(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("missileNum"));
		GameObject pickup = Box("MissilePickup", ship.transform.position, true);
		pickup.AddComponent<MissileCollect>().missileCoinCollectPrefab = Engine.Prefab("Spark");
		Play(0.1f);
		Assert.Equal("2", missileLabel.text);
		Assert.False(pickup);
	}

	[Fact]
	public void CoinPickupCountsAndShowsOnTheLabel()
	{
		Level(0);
		// Picking up a coin saves one coin, updates the level manager's coin label, destroys the
		// coin and spawns its Spark effect.
		GameObject coin = Box("Coin", ship.transform.position, true);
		coin.AddComponent<CoinCollect>().coinCollectPrefab = Engine.Prefab("Spark");
		Play(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("coinNum"));
		Assert.Equal("1", levelManager.coinLabel.text);
		Assert.False(coin);
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
	}

	[Fact]
	public void ReviveRestoresTheShipAndGivingUpDestroysIt()
	{
		Level(0);
		// Two revives are saved; using one shows 1 on the label straight after the click.
		PlayerPrefs.SetInt("reviveNum", 2);
		GameObject reviveGui = Make("ReviveGui");
		ReviveClick revive = Make("Yes", reviveGui.transform).AddComponent<ReviveClick>();
		revive.respawnParticles = Engine.Prefab("Respawn");
		revive.shieldGuiTransform = Make("Shield").transform;
		revive.starship = ship;
		revive.reviveNumLabel = Add<UILabel>("ReviveNum");
		revive.reviveGui = reviveGui;
		ReviveClickNo no = Make("No", reviveGui.transform).AddComponent<ReviveClickNo>();
		Health health = ship.GetComponent<Health>();
		// The ship is put in the dead state by hand, and time is then paused, before the revive is
		// clicked.
		health.health = 0f;
		health.dead = true;
		Play(0.1f);
		Time.timeScale = 0f;
		revive.SendMessage("OnClick");
		Assert.Equal("1", revive.reviveNumLabel.text);
		// Within 2.1 s of the click the ship has full health and is alive again, the revive GUI is
		// hidden and the shield gauge is at its full scale.
		Play(2.1f);
		Assert.Equal(health.maxHealth, health.health);
		Assert.False(health.dead);
		Assert.False(reviveGui.activeSelf);
		Assert.Equal(health.shieldGuiScaleFull, revive.shieldGuiTransform.localScale.x);
		Time.timeScale = 0f;
		// Giving up restores normal time and destroys the ship by the next frame.
		no.SendMessage("OnClick");
		Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ship);
	}

	[Fact]
	public void BackButtonPausesResumeAndDestroyOnClickUnpause()
	{
		GameObject pauseMenu = Make("PauseMenu"), hint = Make("Hint");
		pauseMenu.SetActive(false);
		// The pause button toggles the pause menu. Escape reaches it through
		// BackButtonSendOnClickTo, and the same key also hides the hint through
		// DisableOnBackButton.
		ActiveStateClick pause = Add<ActiveStateClick>("PauseButton");
		pause.targetGO = pauseMenu;
		pause.gameObject.AddComponent<BackButtonSendOnClickTo>().sendMeClick = pause;
		Add<DisableOnBackButton>("HintCloser").disableMe = hint;
		ResumeClick resume = Make("Resume", pauseMenu.transform).AddComponent<ResumeClick>();
		resume.targetGO = pauseMenu;
		Play(0.1f);
		Input.PressKey(KeyCode.Escape);
		Frame();
		Assert.True(pauseMenu.activeSelf);
		Assert.False(hint.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// Resume hides the menu and sets timeScale back to 1 at once, before any frame runs.
		resume.SendMessage("OnClick");
		Assert.False(pauseMenu.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Time.timeScale = 0f;
		// Paused again so the test can see that DestroyOnClick unpauses as well as destroying its
		// target.
		DestroyOnClick close = Add<DestroyOnClick>("Close");
		close.destroyMe = hint;
		close.SendMessage("OnClick");
		Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(hint);
	}

	[Fact]
	public void PauseMenuReloadsTheLevelOrFadesOutToHome()
	{
		int builds = 0;
		ReloadThisLevel reload = null;
		MenuClick menu = null;
		GameObject loadingScreen = Engine.Prefab("LoadingScreen");
		// Home is registered empty so the menu's load has a target. Level1's builder counts its
		// builds and keeps the latest ReloadThisLevel and MenuClick, so after the reload the test
		// clicks the rebuilt menu.
		Engine.AddScene("Home", delegate {});
		Engine.AddScene("Level1", delegate
		{
			builds++;
			reload = new GameObject("Reload").AddComponent<ReloadThisLevel>();
			reload.loadingScreen = loadingScreen;
			menu = new GameObject("Menu").AddComponent<MenuClick>();
		});
		Application.LoadLevel("Level1");
		Play(0.1f);
		Time.timeScale = 0f;
		// The loading screen appears on the click, and within 0.2 s Level1 has been built a second
		// time.
		reload.SendMessage("OnClick");
		Assert.NotNull(GameObject.Find("LoadingScreen(Clone)"));
		Play(0.2f);
		Assert.Equal(2, builds);
		Time.timeScale = 0f;
		menu.SendMessage("OnClick");
		// The menu fades out first: at 0.9 s Level1 is still loaded, by 1.1 s Home is, and time
		// runs at normal speed.
		Play(0.9f);
		Assert.Equal("Level1", Application.loadedLevelName);
		Play(0.2f);
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TutorialTriggerPausesUntilThePadsAButton()
	{
		// The pad is connected before the ship exists, and the trigger sits at the ship's position
		// so it fires at once.
		MotionEventController pad = Pad();
		Ship(new Vector3(0f, 5f, 0f));
		GameObject popup = Make("Popup"), hud = Make("Hud");
		popup.SetActive(false);
		TutorialStart start = Box("TutorialTrigger", ship.transform.position, true).AddComponent<TutorialStart>();
		start.activateMePrefab = popup;
		start.disableList = new[] { hud };
		TutorialEnd end = Make("Ok", popup.transform).AddComponent<TutorialEnd>();
		end.killMe = start.gameObject;
		end.enableList = new[] { hud };
		Play(0.1f);
		Assert.True(popup.activeSelf);
		Assert.False(hud.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// Button A on the pad closes the popup even though time is paused: the HUD returns, the
		// trigger object is destroyed and time runs again.
		pad.press(MotionEventController.KEYCODE_BUTTON_A);
		Play(0.1f);
		Assert.True(hud.activeSelf);
		Assert.False(start);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void FirstRunShowsTheCalibrationTutorialAndHoldsTheMusic()
	{
		// The music object is named LevelManager and is passed to both scripts as levelManagerRef.
		AudioSource music = Add<AudioSource>("LevelManager");
		music.Play();
		GameObject calibration = Make("CalibrationTutorial"), skip = Make("SkipTutorial");
		FirstTutorialStart first = Add<FirstTutorialStart>("FirstTutorial");
		first.levelManagerRef = music.gameObject;
		first.calTut = calibration;
		first.skipTut = skip;
		DisableToStartMusic hold = Add<DisableToStartMusic>("HoldMusic");
		hold.levelManagerRef = music.gameObject;
		Play(0.1f);
		Assert.True(calibration.activeSelf);
		Assert.False(skip.activeSelf);
		Assert.False(music.isPlaying);
		// Disabling the first tutorial starts the music at once. HoldMusic is still active,
		// though, and one frame later the music is stopped again; disabling HoldMusic starts it
		// again.
		first.gameObject.SetActive(false);
		Assert.True(music.isPlaying);
		Frame();
		Assert.False(music.isPlaying);
		hold.gameObject.SetActive(false);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void ExitTutorialOpensAfterItsCountdownAndTwoHighTouchesEndIt()
	{
		Ship(new Vector3(0f, 5f, 0f));
		GameObject popup = Make("Popup");
		popup.SetActive(false);
		TutorialStartExitTrigger exit = Add<TutorialStartExitTrigger>("ExitTutorial");
		exit.activateMePrefab = popup;
		HoverShootTutEnd hover = Add<HoverShootTutEnd>("HoverShoot");
		hover.killMe = exit.gameObject;
		// The popup is still hidden at 0.5 s and is shown, with time paused, by 0.7 s.
		Play(0.5f);
		Assert.False(popup.activeSelf);
		Play(0.2f);
		Assert.True(popup.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// Two touches that begin together, at x 100 and x 700 with y 400, end the tutorial: time
		// resumes and the exit trigger is destroyed.
		Input.touches = new[] { new Touch(new Vector2(100f, 400f), TouchPhase.Began), new Touch(new Vector2(700f, 400f), TouchPhase.Began) };
		Play(0.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(exit);
	}
}

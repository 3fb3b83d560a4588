/*
 * Drives the main menu through clicks and key presses. The constructor lays out every button under
 * one Menu object, 10 units in front of a main camera, with on- and off-screen points 100 units
 * apart. Each test plays about 1.5 s so the slides settle before it taps. Assertions read button x
 * positions (0 on the menu column, 4 in a submenu, 100 off screen), saved prefs, the loaded level
 * name and the quit flag.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu, tapped through its camera.
/// </summary>
public class HomeTests : SceneTest
{
	HomeButtonManager home;
	/// <summary>
	/// Kept so the tests can tap these buttons and read their local x: 0 is the menu column, 4 the
	/// submenu column and 100 off screen.
	/// </summary>
	Transform menu, play, scores, settings, info, more, back, difficulty, about;
	TweenAlpha loading;

	public HomeTests()
	{
		// Parent of every button, so a button's localPosition is its offset inside the menu.
		menu = Make("Menu").transform;
		home = Make("HomeButtonManager").AddComponent<AudioSource>().gameObject.AddComponent<HomeButtonManager>();
		home.mainCam = MainCamera();
		home.titleTransform = Button("Title", 0f, 4f);
		home.playButtonTransform = play = Button("Play", 0f, 3f);
		home.scoresButtonTransform = scores = Button("Scores", 0f, 2f);
		home.settingsButtonTransform = settings = Button("Settings", 0f, 1f);
		home.infoButtonTransform = info = Button("Info", 0f, 0f);
		home.moreAppsButtonTransform = more = Button("More", 0f, -1f);
		home.backButtonTransform = back = Button("Back", 4f, 3f);
		home.difficultyButtonTransform = difficulty = Button("Difficulty", 4f, 2f);
		home.aboutTextTransform = about = Button("About", 4f, 1f);
		// The on and off points differ only in x, 0 against 100, so the tests compare x alone to
		// tell whether a button is showing.
		home.onScreenPoint = Make("On", menu, new Vector3(0f, 0f, 10f)).transform;
		home.offScreenPoint = Make("Off", menu, new Vector3(100f, 0f, 10f)).transform;
		// The calibrate button starts at x 100, off screen. Its off position is the menu's off
		// point, so the settings test expects it at (4, -3, 10) while settings is open and back at
		// x 100 after Back.
		CalibrationController calibration = Make("Calibrate", menu, new Vector3(100f, -3f, 10f)).AddComponent<CalibrationController>();
		calibration.calibrateButtonOnPos = Make("CalibrateOn", menu, new Vector3(4f, -3f, 10f)).transform;
		calibration.calibrateButtonOffPos = home.offScreenPoint;
		home.calibrationPrefab = calibration.transform;
		// The scores table is not under Menu. It starts off screen at x 100, and its onPos puts it
		// at (0, -4, 10) when Scores is tapped.
		MoveOnOffController table = Add<MoveOnOffController>("ScoresTable", new Vector3(100f, -4f, 10f));
		table.onPos = Make("TableOn", null, new Vector3(0f, -4f, 10f)).transform;
		table.offPos = home.offScreenPoint;
		home.scoresTableTransform = table.transform;
		home.easyText = Add<Renderer>("Easy").gameObject;
		home.normalText = Add<Renderer>("Normal").gameObject;
		home.hardText = Add<Renderer>("Hard").gameObject;
		home.musicToFade = Add<AudioSource>("Music").gameObject;
		home.musicToFade.AddComponent<MusicSwitchConstantCheck>();
		// The play test expects this cover's alpha to be above 0.5 within 0.9 s of tapping Play,
		// before the Map level loads.
		loading = Make("Loading").AddComponent<Renderer>().gameObject.AddComponent<TweenAlpha>();
		loading.from = 1f;
		loading.to = 0f;
		home.tweenAlphaLoading = loading;
		home.loadingText = Make("LoadingText");
		home.loadingText.SetActive(false);
	}

	/// <summary>
	/// Each button sits at z 10 under Menu with a Collider, so a tap projected through the camera
	/// has something to hit, plus a Renderer and a FlashButton.
	/// </summary>
	Transform Button(string name, float x, float y)
	{
		GameObject button = Make(name, menu, new Vector3(x, y, 10f));
		button.AddComponent<Collider>();
		button.AddComponent<Renderer>();
		button.AddComponent<FlashButton>();
		return button.transform;
	}

	[Fact]
	public void ButtonsSlideInAndPlayFadesOutToTheMap()
	{
		// After one frame Play has already been moved to the off-screen x of 100, and 1.5 s later
		// it has slid in to 0.
		Frame();
		Assert.Equal(100f, play.localPosition.x);
		Play(1.5f);
		Assert.Equal(0f, play.localPosition.x);
		Tap(play);
		// The level change lands between 0.9 s and 1.2 s after the tap: at 0.9 s the music is
		// quieter and the cover mostly opaque, but no level is loaded yet.
		Play(0.9f);
		Assert.True(home.musicToFade.audio.volume < 1f);
		Assert.True(loading.renderer.material.color.a > 0.5f);
		Assert.Equal("", Application.loadedLevelName);
		Play(0.3f);
		Assert.Equal("Map", Application.loadedLevelName);
		Play(1f);
	}

	[Fact]
	public void SettingsScoresAndBackMoveTheirPanels()
	{
		Play(1.5f);
		Tap(settings);
		Play(1.5f);
		Assert.Equal(new Vector3(4f, -3f, 10f), home.calibrationPrefab.position);
		Assert.Equal(4f, difficulty.localPosition.x);
		Assert.Equal(100f, play.localPosition.x);
		// Back reverses whichever panel is open: first the settings column and calibrate button,
		// then, after Scores, the table, which returns to the shared off point.
		Tap(back);
		Play(1.5f);
		Assert.Equal(100f, home.calibrationPrefab.position.x);
		Assert.Equal(0f, play.localPosition.x);
		Tap(scores);
		Play(1.5f);
		Assert.Equal(new Vector3(0f, -4f, 10f), home.scoresTableTransform.position);
		Assert.Equal(4f, back.localPosition.x);
		Tap(back);
		Play(1.5f);
		Assert.Equal(home.offScreenPoint.position, home.scoresTableTransform.position);
	}

	[Fact]
	public void EscapeLeavesASubmenuThenQuits()
	{
		Play(1.5f);
		Tap(info);
		Play(1.5f);
		Assert.Equal(4f, about.localPosition.x);
		// The first Escape only closes the About submenu; quitting needs a second Escape from the
		// main column, and it takes effect within one frame.
		Input.PressKey(KeyCode.Escape);
		Play(1.5f);
		Assert.Equal(100f, about.localPosition.x);
		Assert.Equal(0f, info.localPosition.x);
		Assert.False(Application.quitting);
		Input.PressKey(KeyCode.Escape);
		Frame();
		Assert.True(Application.quitting);
	}

	[Fact]
	public void DifficultyCyclesShowsOneLabelAndIsSaved()
	{
		Play(1.5f);
		Tap(settings);
		Play(1.5f);
		// The first tap saves Hard and turns on only the Hard label's renderer; the second tap,
		// sent as a touch, moves on to Easy, so both input paths are covered.
		Tap(difficulty);
		Assert.Equal((int)Globals.Difficulty.Hard, PlayerPrefs.GetInt("difficulty"));
		Assert.True(home.hardText.renderer.enabled);
		Assert.False(home.normalText.renderer.enabled);
		Tap(difficulty, true);
		Assert.Equal(Globals.Difficulty.Easy, Globals.difficulty);
		Assert.True(home.easyText.renderer.enabled);
		Assert.False(home.hardText.renderer.enabled);
	}

	[Fact]
	public void MoreAppsOpensTheTargetStore()
	{
		// The store is set before the first frame, and the check looks only at the start of the
		// opened address.
		Globals.targetStore = Globals.TargetStore.Amazon;
		Play(1.5f);
		Tap(more);
		Assert.StartsWith("http://www.amazon.com/", Application.openedURL);
	}
}

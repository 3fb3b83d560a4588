/*
 * Checks the menu's settings controls one at a time. Each test adds a single component, fires
 * OnClick or lets it run, and reads back the saved PlayerPrefs value and its effect on labels, the
 * ship, audio sources or the app's state.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The menu's scores table and settings.
/// </summary>
public class SettingsTests : SceneTest
{
	[Fact]
	public void ScoresTableShowsEachLevelAndTheTotal()
	{
		PlayerPrefs.SetInt("scoreLevel3", 120);
		PlayerPrefs.SetInt("totalScore", 450);
		// Every public field of ScoresGuiManager gets a label named after it, so the loop relies
		// on each of those fields being a UILabel.
		ScoresGuiManager scores = Add<ScoresGuiManager>("Scores");
		foreach (System.Reflection.FieldInfo f in typeof(ScoresGuiManager).GetFields())
			f.SetValue(scores, Add<UILabel>(f.Name));
		// After 0.6 s a saved level score shows as its number, an unsaved one as "0", and the
		// total comes from totalScore.
		Play(0.6f);
		Assert.Equal("120", scores.scoreLevel3.text);
		Assert.Equal("0", scores.scoreLevel4.text);
		Assert.Equal("450", scores.totalScore.text);
	}

	[Fact]
	public void CalibrateSavesThePitchBiasAndFlashes()
	{
		CalibrateControls calibrate = Add<CalibrateControls>("Calibrate");
		calibrate.feedbackColor = Add<Renderer>("Feedback").gameObject.AddComponent<TweenColor>();
		calibrate.feedbackColor.to = new Color(0f, 1f, 0f);
		calibrate.feedbackColor.enabled = false;
		calibrate.calibratedPrefab = Engine.Prefab("Calibrated");
		Frame();
		// With acceleration (0, 0, -1), the click saves a pitch bias of 90 and copies it to
		// Globals; each comparison allows 3 decimal places.
		Input.acceleration = new Vector3(0f, 0f, -1f);
		calibrate.SendMessage("OnClick");
		Assert.Equal(90f, PlayerPrefs.GetFloat("calibrationPitchBias", 0f), 3);
		Assert.Equal(90f, Globals.calibrationPitchBias, 3);
		// The click also leaves a first child at local (0, 140, 0).
		Assert.Equal(new Vector3(0f, 140f, 0f), calibrate.transform.GetChild(0).localPosition);
		// Within 1.1 s the feedback tween has run to green and switched itself off.
		Play(1.1f);
		Assert.Equal(1f, calibrate.feedbackColor.renderer.material.color.g);
		Assert.False(calibrate.feedbackColor.enabled);
	}

	[Fact]
	public void InvertedPitchIsSavedAndTurnsThePadPitchOver()
	{
		// InvertClick sits on a UIToggle, and one click saves invertedPitch as 1.
		InvertClick invert = Add<UIToggle>("Invert").gameObject.AddComponent<InvertClick>();
		Frame();
		invert.SendMessage("OnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("invertedPitch", 0));
		// With inverted pitch, an RZ value of -1 on the pad noses a ship at y 50 down to between
		// 30 and 90 degrees within 1 s and drops it below y 49.
		Pad().setAxisValue(MotionEvent.AXIS_RZ, -1f);
		Ship(new Vector3(0f, 50f, 0f));
		Play(1f);
		float pitch = ship.transform.eulerAngles.x;
		Assert.True(pitch > 30f && pitch < 90f);
		Assert.True(ship.transform.position.y < 49f);
	}

	[Fact]
	public void MusicToggleIsSavedAndMutesTheMusic()
	{
		MusicClick click = Add<UIToggle>("MusicToggle").gameObject.AddComponent<MusicClick>();
		AudioSource level = Add<AudioSource>("LevelMusic");
		level.gameObject.AddComponent<MusicSwitchConstantCheck>();
		Frame();
		// The toggle starts on. One click saves musicEnabled as 0 and, within 0.6 s, mutes the
		// music that carries MusicSwitchConstantCheck.
		Assert.True(click.GetComponent<UIToggle>().value);
		click.SendMessage("OnClick");
		Assert.Equal(0, PlayerPrefs.GetInt("musicEnabled", 1));
		Play(0.6f);
		Assert.True(level.mute);
		AudioSource menu = Add<AudioSource>("MenuMusic");
		// Music added while music is off is silent after one frame. Clicking again unmutes the
		// level music and sets its volume back to 1.
		menu.gameObject.AddComponent<MusicSwitch>();
		Frame();
		Assert.Equal(0f, menu.volume);
		click.SendMessage("OnClick");
		Play(0.6f);
		Assert.False(level.mute);
		Assert.Equal(1f, level.volume);
	}

	[Fact]
	public void ResetAllDeletesEverySavedValue()
	{
		PlayerPrefs.SetInt("coinNum", 12);
		PlayerPrefs.SetFloat("calibrationPitchBias", 40f);
		// Reset removes both an int key and a float key.
		Add<ResetAllClick>("Reset").SendMessage("OnClick");
		Assert.False(PlayerPrefs.HasKey("coinNum"));
		Assert.False(PlayerPrefs.HasKey("calibrationPitchBias"));
	}

	[Fact]
	public void CloseAppOpensTheStudioSiteAndQuits()
	{
		// Closing opens the studio's address and sets the quit flag.
		Add<CloseAppOnClick>("Close").SendMessage("OnClick");
		Assert.Equal("http://samplestudio.example/", Application.openedURL);
		Assert.True(Application.quitting);
	}
}

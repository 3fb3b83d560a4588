/*
 * Drives the ship through the scene harness. Each test sets tilt, touches or pad state, builds the
 * objects it needs and advances time with Play or Frame. It then checks the ship's position,
 * velocity, health, labels and the time scale.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Flying the ship by tilt, touch and pad.
/// </summary>
public class FlightTests : SceneTest
{
	// The phone tilted past the calibrated 55 degrees, towards the player: nose up.
	static readonly Vector3 noseUp = new Vector3(0f, 0.5f, -0.866f);

	[Fact]
	public void TiltClimbsTouchBrakesAndBoostSpeedsUp()
	{
		Input.acceleration = noseUp;
		BoostClick boost = Add<BoostClick>("BoostButton");
		Ship(new Vector3(0f, 50f, 0f));
		// Health must start out invincible and lose it between half a second and a full second of
		// play.
		Play(0.5f);
		Health health = ship.GetComponent<Health>();
		Assert.True(health.invincible);
		Play(0.5f);
		Assert.False(health.invincible);
		Assert.True(ship.transform.position.y > 50f);
		// Boost is judged by the forward velocity gained over two equal half-seconds, first
		// without and then with the button held; with it, the gain must be more than double.
		float before = ship.rigidbody.velocity.z;
		Play(0.5f);
		float plain = ship.rigidbody.velocity.z - before;
		boost.SendMessage("OnPress", true);
		before = ship.rigidbody.velocity.z;
		Play(0.5f);
		Assert.True(ship.rigidbody.velocity.z - before > 2f * plain);
		boost.SendMessage("OnPress", false);
		// A touch held after boost is released must leave the forward speed unchanged, to two
		// decimal places.
		Input.touches = new[] { new Touch(new Vector2(100f, 400f), TouchPhase.Stationary) };
		Frame();
		before = ship.rigidbody.velocity.z;
		Play(0.5f);
		Assert.Equal(before, ship.rigidbody.velocity.z, 2);
	}

	[Fact]
	public void CeilingPullsDownAndShowsTheMarkerFloorHoldsTheNoseUp()
	{
		Input.acceleration = noseUp;
		StarshipControls high = Ship(new Vector3(0f, 12f, 0f)).GetComponent<StarshipControls>();
		high.ceiling = Make("Ceiling", null, new Vector3(0f, 10f, 0f)).transform;
		// The ship starts at 12, above a ceiling at 10, and must be held to 10 within one decimal
		// after 0.05 seconds.
		Play(0.05f);
		Assert.Equal(10f, high.transform.position.y, 1);
		Assert.Equal(new Vector3(0f, -28f, 0f), high.maxAltGuiTransform.localPosition);
		Input.acceleration = new Vector3(0f, 0.64f, -0.77f);
		// A second ship starts at ground level under a different tilt. After a second it must sit
		// at 0.19 with its pitch within one degree of level.
		Ship(new Vector3(0f, 0f, 0f));
		Play(1f);
		Assert.Equal(0.19f, ship.transform.position.y, 2);
		Assert.True(ship.transform.eulerAngles.x < 1f || ship.transform.eulerAngles.x > 359f);
	}

	[Fact]
	public void PadFliesFiresOnL1AndPausesOnStart()
	{
		MotionEventController pad = Pad();
		Level(1);
		GameObject pauseMenu = Make("PauseMenu");
		pauseMenu.SetActive(false);
		Add<ActiveStateClick>("PauseButton").targetGO = pauseMenu;
		Add<PauseControllerMoga>("PauseControls");
		pad.setAxisValue(MotionEvent.AXIS_RZ, -1f);
		Play(1f);
		Assert.True(ship.transform.position.y > 5f);
		pad.press(MotionEventController.KEYCODE_BUTTON_L1);
		Play(0.1f);
		// L1 fires, so the missile label must then read 0.
		Assert.Equal("0", missileLabel.text);
		// Start must open the pause menu and set timeScale to 0, and ResumeClick must bring it
		// back to 1 on the next frame.
		pad.press(MotionEventController.KEYCODE_BUTTON_START);
		Frame();
		Assert.True(pauseMenu.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		ResumeClick resume = Add<ResumeClick>("Resume");
		resume.targetGO = pauseMenu;
		resume.OnClick();
		Frame();
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PadButtonClicksOnlyOnAPressAfterARelease()
	{
		MotionEventController pad = Pad();
		// B is already held before the button exists, so that hold must not count. Only a release
		// followed by a new press turns the toggle on.
		pad.press(MotionEventController.KEYCODE_BUTTON_B);
		UIToggle button = Add<UIToggle>("Button");
		button.gameObject.AddComponent<ButtonFiresClick>().buttonBControls = true;
		Play(0.1f);
		Assert.False(button.value);
		pad.release(MotionEventController.KEYCODE_BUTTON_B);
		Frame();
		pad.press(MotionEventController.KEYCODE_BUTTON_B);
		Play(0.1f);
		Assert.True(button.value);
	}
}

/*
 * Puts enemies, triggers, cameras, effects and the quality manager into scenes of their own and
 * plays them for up to several seconds. The tests check positions, velocities, active and enabled
 * flags, colours, scales and saved values. Checks on motion over many frames use ranges or signs;
 * exact checks compare values the scripts reach and hold. Objects destroyed during play compare as
 * false.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Enemies, level events, the fly-through camera, effects, quality and the level's setup.
/// </summary>
public class WorldTests : SceneTest
{
	[Fact]
	public void EnemiesAndMovingThingsMoveAsTheirScriptsSay()
	{
		// Being kinematic, the ship stays at (0, 5, 50), where the rock overlaps it.
		Ship(new Vector3(0f, 5f, 50f)).rigidbody.isKinematic = true;
		ObjectMotion patrol = Add<ObjectMotion>("Patrol", new Vector3(0f, 2f, 0f));
		// The first waypoint is higher, at y 9, yet the patrol keeps its height of 2 while moving
		// toward x 10 and z 40.
		patrol.waypoints = new[] { Make("Point", null, new Vector3(10f, 9f, 0f)).transform, Make("Next", null, new Vector3(10f, 2f, 40f)).transform };
		GameObject hunter = Make("Hunter", null, new Vector3(0f, 0.5f, 0f));
		// The thrust script is on a child. After 1 s the parent Hunter has risen from y 0.5 to 1
		// and moved 5 along z.
		Make("Thrust", hunter.transform).AddComponent<HunterThrustController>();
		GameObject slow = Make("SlowHunter");
		slow.AddComponent<Rigidbody>();
		Make("Thrust", slow.transform).AddComponent<HunterThrustControllerSlow>();
		SimpleThrustController simple = Add<Rigidbody>("Simple").gameObject.AddComponent<SimpleThrustController>();
		LevelOut level = Add<LevelOut>("Tilted");
		level.transform.rotation = Quaternion.Euler(30f, 45f, 20f);
		// MinAltitude lifts this object from y -3 to 0.
		Add<MinAltitude>("Low", new Vector3(0f, -3f, 0f));
		GameObject shark = Make("Shark", null, new Vector3(0f, 0f, 0f));
		Make("Fin", shark.transform).AddComponent<SharkPopUp>();
		// The rock overlaps the ship and, after 1 s, moves along -z.
		GameObject rock = Box("Rock", new Vector3(0f, 5f, 50f), false);
		rock.AddComponent<Rigidbody>();
		rock.AddComponent<KnockBack>();
		Play(1f);
		Assert.True(patrol.transform.position.x > 5f && patrol.transform.position.z > 5f);
		Assert.Equal(2f, patrol.transform.position.y);
		Assert.Equal(new Vector3(0f, 1f, 5f), hunter.transform.position);
		// After 1 s the slow hunter moves along z at 2 and the simple thruster at 5, each to two
		// decimal places.
		Assert.Equal(2f, slow.rigidbody.velocity.z, 2);
		Assert.Equal(5f, simple.rigidbody.velocity.z, 2);
		Vector3 angles = level.transform.eulerAngles;
		// LevelOut reduces the 30 degree pitch and the 20 degree roll while keeping the 45 degree
		// heading to one decimal place.
		Assert.True(angles.x < 30f && angles.z < 20f);
		Assert.Equal(45f, angles.y, 1);
		Assert.Equal(0f, GameObject.Find("Low").transform.position.y);
		Assert.True(shark.transform.position.y > 0.5f && shark.transform.position.z > 1f);
		Assert.True(rock.rigidbody.velocity.z < 0f);
	}

	[Fact]
	public void LevelEventsSwitchShowAndRemoveTheirObjects()
	{
		Ship(new Vector3(0f, 5f, 0f)).rigidbody.isKinematic = true;
		// The zone trigger sits at the ship's start, so it fires at once: Sign is enabled and,
		// with deactivateImmediate, Shown is disabled.
		SetActiveTweenOnEnter zone = Box("Zone", new Vector3(0f, 5f, 0f), true).AddComponent<SetActiveTweenOnEnter>();
		UILabel shown = Add<UILabel>("Shown");
		zone.activateList = new MonoBehaviour[] { Add<UILabel>("Sign") };
		zone.deactivateList = new MonoBehaviour[] { shown };
		zone.deactivateImmediate = true;
		// The renderer 300 units away stays hidden while the ship is at z 0 and is shown once the
		// ship is at z 200.
		GameObject far = Make("Far", null, new Vector3(0f, 0f, 300f));
		far.AddComponent<Renderer>();
		Make("Range", far.transform).AddComponent<RenderOnEnter>();
		GameObject a = Make("A"), b = Make("B");
		DestroyOnDependentsDied gate = Add<DestroyOnDependentsDied>("Gate");
		gate.dependents = new[] { a, b };
		GameObject wave = Add<DestroyOnEnemyNum>("Wave").gameObject;
		GameObject boss = Make("Boss"), intro = Make("Intro");
		boss.SetActive(false);
		BossManager bossManager = Add<BossManager>("BossManager");
		bossManager.activateOnStart = new[] { boss };
		bossManager.deactivateOnStart = new[] { intro };
		GameObject child = Make("Child");
		Add<DeactivateChildOnStart>("Parent").childToDeactivate = child;
		GameObject notIOS = Add<KillOnNotiOS>("NotIOS").gameObject;
		// Within 0.5 s the boss is active, the intro and child are inactive, NotIOS is destroyed
		// and the wave is still present.
		Play(0.5f);
		Assert.True(zone.activateList[0].enabled);
		Assert.False(shown.enabled);
		Assert.False(far.renderer.enabled);
		Assert.True(boss.activeSelf);
		Assert.False(intro.activeSelf || child.activeSelf);
		Assert.False(notIOS);
		Assert.True(wave);
		// At z 200 the ship is out of the zone, and after 1 s Sign is disabled and Shown enabled
		// again. With one dependent left the gate remains, while the wave is gone.
		ship.transform.position = new Vector3(0f, 5f, 200f);
		Object.Destroy(a);
		LevelManager.levelState = LevelManager.LevelState.Start2;
		Play(1f);
		Assert.False(zone.activateList[0].enabled);
		Assert.True(shown.enabled && far.renderer.enabled && gate);
		Assert.False(wave);
		// The gate goes only once its last dependent, B, has been destroyed.
		Object.Destroy(b);
		Play(0.3f);
		Assert.False(gate);
	}

	[Fact]
	public void FlyCamFollowsTheWaypointsInOrder()
	{
		WaypointCam path = Add<WaypointCam>("Path");
		// Only children with a Waypoint count, so the Marker child is skipped, leaving two
		// waypoints.
		Make("First", path.transform, new Vector3(0f, 0f, 30f)).AddComponent<Waypoint>();
		Make("Marker", path.transform, new Vector3(0f, 50f, 0f));
		Make("Second", path.transform, new Vector3(40f, 0f, 30f)).AddComponent<Waypoint>();
		FlyCam cam = Add<FlyCam>("FlyCam");
		Play(1f);
		Assert.Equal(2, WaypointCam.waypoints.Length);
		// The camera first heads forward toward First at z 30, and 3 s later it has moved toward
		// Second at x 40.
		Assert.True(cam.transform.position.z > 5f);
		Play(3f);
		Assert.True(cam.transform.position.x > 10f);
	}

	[Fact]
	public void EffectsFlashScaleFadeAndFaceTheCamera()
	{
		Camera main = MainCamera();
		// The camera is 10 units from the glow along -z, so facing the camera means the glow's
		// forward is Vector3.back.
		main.transform.position = new Vector3(0f, 0f, -10f);
		GameObject glow = Make("Glow");
		glow.AddComponent<GlowPlaneOrient>();
		Make("Plane", glow.transform).AddComponent<Renderer>();
		TweenColor flash = Add<Renderer>("Hull").gameObject.AddComponent<TweenColor>();
		flash.to = new Color(1f, 0f, 0f);
		flash.enabled = false;
		flash.gameObject.AddComponent<DamageFlashController>();
		TweenScale grow = Add<TweenScale>("Pop");
		grow.from = Vector3.zero;
		grow.gameObject.AddComponent<ResetScaleScript>();
		ScaleTargetUpOnClick scaler = Add<ScaleTargetUpOnClick>("Scaler");
		scaler.target = Make("Target");
		ParticleSystem sparks = Add<ParticleController>("Sparks").gameObject.AddComponent<ParticleSystem>();
		FadeMusicOnClick fader = Add<FadeMusicOnClick>("Fader");
		fader.musicToFade = Add<AudioSource>("Music").gameObject;
		Add<CamFadeIn>("FadeIn");
		// After one frame CamFadeIn has made the iTween Camera Fade object fully opaque, and the
		// pop has only just begun growing from zero.
		Frame();
		Assert.Equal(1f, GameObject.Find("iTween Camera Fade").renderer.material.color.a);
		Assert.True(grow.transform.localScale.x < 0.1f);
		// Within 1.3 s the fade object is gone, the pop is at full size, the damage flash has
		// reached red and the faded music is silent.
		flash.SendMessage("OnDamage");
		fader.SendMessage("OnClick");
		Play(1.3f);
		Assert.Null(GameObject.Find("iTween Camera Fade"));
		Assert.Equal(Vector3.one, grow.transform.localScale);
		Assert.Equal(new Color(1f, 0f, 0f), flash.renderer.material.color);
		Assert.Equal(0f, fader.musicToFade.audio.volume);
		Assert.Equal(Vector3.back, glow.transform.forward);
		// With time paused, a click still scales the target to 20 within 0.5 s, and the sparks are
		// playing.
		Time.timeScale = 0f;
		scaler.SendMessage("OnClick");
		Play(0.5f);
		Assert.Equal(new Vector3(20f, 20f, 20f), scaler.target.transform.localScale);
		Assert.True(sparks.time > 0f && sparks.isPlaying);
	}

	[Fact]
	public void LowFrameRateDropsAQualityTierAndHidesLowQualityObjects()
	{
		QualityManager quality = Add<QualityManager>("Quality");
		// Frames of 0.05 s run at 20 fps, under the 30 fps minimum. Within 4.1 s quality drops
		// from High to Medium, and the object in enabledForQuality1 is switched off.
		quality.minAllowedFPS = 30f;
		quality.enabledForQuality1 = new[] { Make("Starfield") };
		Play(4.1f, 0.05f);
		Assert.False(quality.enabledForQuality1[0].activeSelf);
		Assert.Equal(Quality.Medium, QualityManager.quality);
		// At Medium, a deactivator with the default threshold turns its object off, while one with
		// a Medium threshold leaves its object on.
		GameObject fancy = Add<DeactivatorOnLowQuality>("Fancy").gameObject;
		DeactivatorOnLowQuality plain = Add<DeactivatorOnLowQuality>("Plain");
		plain.qualityThreshhold = Quality.Medium;
		Frame();
		Assert.False(fancy.activeSelf);
		Assert.True(plain.gameObject.activeSelf);
		// Eight more slow seconds reach VeryLow. A new scene with a fresh manager and 12 slow
		// seconds still leaves VeryLow.
		Play(8f, 0.05f);
		Assert.Equal(Quality.VeryLow, QualityManager.quality);
		Engine.AddScene("Slow", () => new GameObject("Quality").AddComponent<QualityManager>().minAllowedFPS = 30f);
		Application.LoadLevel("Slow");
		Play(12.1f, 0.05f);
		Assert.Equal(Quality.VeryLow, QualityManager.quality);
	}

	[Fact]
	public void LevelStartsWithItsLoadout()
	{
		// The loadout sets 5 missiles, 2 revives, upgrade level 4 for weaponUpgrades3 and the
		// charge weapon, and it zeroes the 40 saved coins.
		PlayerPrefs.SetInt("coinNum", 40);
		Add<StartWithWeapons>("Loadout");
		Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("missileNum"));
		Assert.Equal(2, PlayerPrefs.GetInt("reviveNum"));
		Assert.Equal(4, PlayerPrefs.GetInt("weaponUpgrades3"));
		Assert.Equal((int)Globals.Weapons.charge, PlayerPrefs.GetInt("currentWeapon"));
		Assert.Equal(0, PlayerPrefs.GetInt("coinNum"));
	}

	[Fact]
	public void AdZoneKeepsItsIdAndType()
	{
		// The zone keeps the id and type it was built with.
		ADCVideoZone zone = new ADCVideoZone("vz123", ADCVideoZoneType.Interstitial);
		Assert.Equal("vz123", zone.zoneId);
		Assert.Equal(ADCVideoZoneType.Interstitial, zone.zoneType);
	}
}

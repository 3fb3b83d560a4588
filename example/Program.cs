// Does the host's part for one level: builds the scene in code, as the level scene would hold it,
// then plays about ten seconds with the phone tilted, the boost held for a while and the missile
// button tapped twice.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Creates a named object; with a parent it is attached under it, otherwise it stays at the
	/// scene root.
	/// </summary>
	static GameObject Make(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Positions the object, gives it a 3 by 3 by 3 collider (a trigger when asked), then adds the
	/// script of type T and returns it.
	/// </summary>
	static T Box<T>(GameObject go, Vector3 position, bool trigger) where T : Component
	{
		go.transform.position = position;
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(3f, 3f, 3f);
		box.isTrigger = trigger;
		return go.AddComponent<T>();
	}

	public static void Main()
	{
		// Clears the engine's static lists, saved prefs and pad left by any earlier run, so the
		// scene starts from nothing.
		Engine.Reset();
		// Prefabs stay out of the scene and get no script calls until a copy is made.
		GameObject missilePrefab = Engine.Prefab("Missile");
		missilePrefab.AddComponent<Rigidbody>();
		GameObject sparkPrefab = Engine.Prefab("CollectSpark");

		GameObject cam = Make("MainCamera");
		// The tag lets Camera.main find this camera.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		Make("MogaConnection").AddComponent<MogaConnection>();

		GameObject hud = Make("HUD");
		GameObject missileButton = Make("MissileButton", hud.transform);
		UILabel missileLabel = Make("Label", missileButton.transform).AddComponent<UILabel>();
		GameObject boostButton = Make("BoostButton", hud.transform);
		boostButton.AddComponent<BoostClick>();
		UILabel coinLabel = Make("CoinLabel", hud.transform).AddComponent<UILabel>();

		GameObject ship = Make("StarShip");
		ship.tag = "Player";
		ship.transform.position = new Vector3(0f, 5f, 0f);
		ship.AddComponent<Rigidbody>().mass = 100f;
		ship.AddComponent<Collider>();
		ship.AddComponent<AudioSource>();
		ship.AddComponent<Health>();
		StarshipControls controls = ship.AddComponent<StarshipControls>();
		controls.maxAltGuiTransform = Make("MaxAltitudeMarker", hud.transform).transform;
		MissileController launcher = ship.AddComponent<MissileController>();
		launcher.bulletPrefab = missilePrefab;
		launcher.missileLabel = missileLabel;

		GameObject levelManagerObject = Make("LevelManager");
		levelManagerObject.AddComponent<AudioSource>().Play();
		LevelManager levelManager = levelManagerObject.AddComponent<LevelManager>();
		levelManager.starship = ship;
		levelManager.thisLevel = Globals.LevelNames.Level1;
		levelManager.coinLabel = coinLabel;

		MissileClick missileClick = missileButton.AddComponent<MissileClick>();
		missileClick.levelManagerRef = levelManager;
		missileClick.missileLabel = missileLabel;

		// The coin sits 30 units and the missile pickup 58 units ahead along z, at heights 5 and
		// 8, near the ship's start at (0, 5, 0).
		Box<CoinCollect>(Make("Coin"), new Vector3(0f, 5f, 30f), true).coinCollectPrefab = sparkPrefab;
		Box<MissileCollect>(Make("MissilePickup"), new Vector3(0f, 8f, 58f), true).missileCoinCollectPrefab = sparkPrefab;

		// The phone tilted a little past the calibrated 55 degrees, so the ship noses up.
		Input.acceleration = new Vector3(0f, 0.55f, -0.83f);
		// Counts launches by how far the saved missile count drops across each tap.
		int fired = 0;
		// 600 frames of 1/60 s make ten seconds: boost held from frame 120 to 300 (2 s to 5 s),
		// missile taps at 7 s and 8 s.
		for (int frame = 1; frame <= 600; frame++)
		{
			if (frame == 120) boostButton.SendMessage("OnPress", true);
			if (frame == 300) boostButton.SendMessage("OnPress", false);
			if (frame == 420 || frame == 480)
			{
				int before = PlayerPrefs.GetInt("missileNum", 0);
				missileButton.SendMessage("OnClick");
				fired += before - PlayerPrefs.GetInt("missileNum", 0);
			}
			Engine.Frame(1f / 60f);
			// Once every 60 frames, so seconds 1 to 10 are printed.
			if (frame % 60 == 0)
			{
				Rigidbody body = ship.rigidbody;
				Console.WriteLine("{0,2} s  ship at {1}  speed {2:F1}", frame / 60, ship.transform.position, body.velocity.magnitude);
			}
		}
		// The label shows the saved coin count from the last coin event, and stays empty if no
		// coin was collected.
		Console.WriteLine("coins collected: {0}", coinLabel.text);
		Console.WriteLine("missiles fired: {0}, left: {1}", fired, missileLabel.text);
	}
}

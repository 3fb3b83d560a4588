using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene in code under an inactive root, as a scene file would hold it, then
/// plays it on the engine stand-in.
/// </summary>
public abstract class SceneTest
{
	protected GameObject scene;
	protected GameObject ship;
	protected LevelManager levelManager;
	protected MissileClick missileClick;
	protected UILabel missileLabel;

	protected SceneTest()
	{
		Engine.Reset();
		Globals.gameState = Globals.GameState.PLAYING;
		Globals.targetStore = Globals.TargetStore.Google;
		LevelManager.levelState = LevelManager.LevelState.Start1;
		MogaConnection.connection = 0;
		QualityManager.quality = Quality.High;
		UpgradesGuiManager.currentDisplayItem = null;
		WaypointCam.waypoints = new Transform[0];
		scene = new GameObject("Scene");
		scene.SetActive(false);
	}

	protected GameObject Make(string name, Transform parent = null, Vector3 position = default(Vector3))
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent ?? scene.transform;
		go.transform.localPosition = position;
		return go;
	}

	protected T Add<T>(string name, Vector3 position = default(Vector3)) where T : Component
	{
		return Make(name, null, position).AddComponent<T>();
	}

	protected GameObject Box(string name, Vector3 position, bool trigger)
	{
		GameObject go = Make(name, null, position);
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// Starts the scene if it hasn't started, then runs frames, at 60 fps unless told.
	/// </summary>
	protected void Play(float seconds, float frame = 1f / 60f)
	{
		scene.SetActive(true);
		Engine.Run(seconds, frame);
	}

	protected void Frame()
	{
		Play(1f / 60f);
	}

	/// <summary>
	/// A mouse click, or a finger's tap, on the object, seen by a camera at the origin looking along +z.
	/// </summary>
	protected void Tap(Transform target, bool touch = false)
	{
		Vector3 p = target.position;
		float h = p.z * (float)Math.Tan(Math.PI / 6), w = h * Screen.width / Screen.height;
		Vector2 point = new Vector2((p.x / w + 1f) * Screen.width / 2f, (p.y / h + 1f) * Screen.height / 2f);
		if (touch) Input.touches = new[] { new Touch(point, TouchPhase.Began) };
		else Input.Click(point);
		Frame();
		Input.touches = new Touch[0];
	}

	protected Camera MainCamera()
	{
		GameObject cam = Make("Camera");
		cam.tag = "MainCamera";
		return cam.AddComponent<Camera>();
	}

	/// <summary>
	/// The MOGA pad, connected, with the scene's MogaConnection watching it.
	/// </summary>
	protected MotionEventController Pad()
	{
		Add<MogaConnection>("Moga");
		MotionEventController pad = MotionEventController.getInstance();
		pad.connect();
		return pad;
	}

	protected GameObject Ship(Vector3 position)
	{
		ship = Box("StarShip", position, false);
		ship.tag = "Player";
		ship.AddComponent<Rigidbody>().mass = 100f;
		ship.AddComponent<AudioSource>();
		ship.AddComponent<Health>();
		ship.AddComponent<StarshipControls>().maxAltGuiTransform = Make("MaxAltitude").transform;
		return ship;
	}

	/// <summary>
	/// A level as its scene holds it: the ship with its launcher, the level manager and the HUD.
	/// </summary>
	protected void Level(int missiles)
	{
		PlayerPrefs.SetInt("missileNum", missiles);
		missileLabel = Make("Label", Make("MissileButton").transform).AddComponent<UILabel>();
		Ship(new Vector3(0f, 5f, 0f));
		ship.AddComponent<MissileController>().bulletPrefab = Engine.Prefab("Missile");
		levelManager = Add<LevelManager>("LevelManager");
		levelManager.gameObject.AddComponent<AudioSource>();
		levelManager.starship = ship;
		levelManager.coinLabel = Add<UILabel>("CoinLabel");
		missileClick = missileLabel.transform.parent.gameObject.AddComponent<MissileClick>();
		missileClick.levelManagerRef = levelManager;
		missileClick.missileLabel = missileLabel;
	}
}

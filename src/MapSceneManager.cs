/*
 * Runs the map scene's sliding panels. iTween moves the level group and the upgrade and menu
 * buttons on and off screen, while a second group and the upgrades GUI slide the opposite way.
 * Update casts a ray for each touch or mouse click and passes the hit to HandleHits, which picks
 * an action by the button transform that was hit. mapIsOn records which view is showing, and
 * Escape uses it to decide between leaving the scene and going back to the map. The menu button
 * fades the music and a loading overlay, then LoadHome and LoadIt switch to the Home scene.
 */
using UnityEngine;

public class MapSceneManager : MonoBehaviour
{
	public Transform groupTransform1;
	public Transform groupTransform2;
	public Transform upgradeButtonTransform;
	public Transform mapButtonTransform;
	public Transform menuButtonTransform;
	public Transform levelGroupTransform;
	public Transform upgradesGuiObject;
	public Transform onScreenPoint;
	public Transform offScreenPoint;
	public Transform subOnScreenPoint;
	public Transform subOffScreenPoint;
	public Camera mainCam;
	public TweenAlpha tweenAlphaLoading;
	public GameObject loadingText;

	private UpgradesGuiManager upgradesGuiScript;
	private FlashButton flashScript;
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// True while the map view is showing. UpgradeButtonHit sets it false, and returning to the map
	/// sets it true again.
	/// </summary>
	private bool mapIsOn = true;
	/// <summary>
	/// Base delay unit in seconds, multiplied to stagger the tweens; for example, moveInterval * 4f
	/// starts a move 0.4 s after the call.
	/// </summary>
	private float moveInterval = 0.1f;
	private GameObject musicToFade;

	void Awake()
	{
		musicToFade = GameObject.Find("BackgroundMusic");
	}

	void Start()
	{
		// Starting layout puts the first group on screen and the second off screen. The two
		// buttons take only x and z from the sub off-screen point and keep their own y.
		groupTransform1.position = onScreenPoint.position;
		groupTransform2.position = offScreenPoint.position;
		upgradeButtonTransform.transform.position = new Vector3(subOffScreenPoint.position.x,
		                                                        upgradeButtonTransform.transform.position.y,
		                                                        subOffScreenPoint.position.z);
		menuButtonTransform.transform.position = new Vector3(subOffScreenPoint.position.x,
		                                                     menuButtonTransform.transform.position.y,
		                                                     subOffScreenPoint.position.z);

		// Players whose highestUnlockedLevel is 2 or more start in the upgrades view. Others see
		// the level group, upgrade button and menu button slide in at 0.2 s, 0.4 s and 0.6 s.
		if (PlayerPrefs.GetInt("highestUnlockedLevel", 0) > 1)
		{
			UpgradeButtonHit(upgradeButtonTransform);
		}
		else
		{
			MoveItOn(upgradeButtonTransform, subOnScreenPoint.transform.position, moveInterval * 4f);
			MoveItOn(menuButtonTransform, subOnScreenPoint.transform.position, moveInterval * 6f);
			MoveItOn(levelGroupTransform, onScreenPoint.transform.position, moveInterval * 2f);
			mapIsOn = true;
		}
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	void Update()
	{
		if (Input.touchCount > 0)
		{
			ray = mainCam.ScreenPointToRay(Input.GetTouch(0).position);
			// When the ray hits nothing within 100 units, hit has no collider and HandleHits does
			// nothing.
			Physics.Raycast(ray, out hit, 100f);

			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				HandleHits(hit, true);
			}
		}

		// Mouse input is read only when there are no touches, so a frame with touches is handled
		// by the touch branch alone.
		if (Input.touchCount == 0 && Input.GetMouseButtonDown(0))
		{
			ray = mainCam.ScreenPointToRay(Input.mousePosition);
			
			Physics.Raycast(ray, out hit, 100f);
			HandleHits(hit, true);
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// On the map, Escape loads scene index 1. In the upgrades view it runs the same return
			// steps as the map button.
			if (mapIsOn)
			{
				Application.LoadLevel(1);
				return;
			}

			MoveItOff(groupTransform2, moveInterval * 4f);
			MoveItOn(upgradeButtonTransform, subOnScreenPoint.transform.position, moveInterval * 6f);
			MoveItOn(menuButtonTransform, subOnScreenPoint.transform.position, moveInterval * 8f);
			MoveItOn(levelGroupTransform, onScreenPoint.transform.position, moveInterval * 4f);
			upgradesGuiScript = upgradesGuiObject.GetComponent<UpgradesGuiManager>();
			upgradesGuiScript.MoveOff();
			mapIsOn = true;
		}
	}

	/// <summary>
	/// Switches to the upgrades view. It plays the button's sound, enables its child FlashButton,
	/// slides the map items off at 0.2, 0.4 and 0.5 s, and brings the second group on at 0.8 s.
	/// </summary>
	void UpgradeButtonHit(Transform hitTransform)
	{
		mapIsOn = false;
		hitTransform.transform.audio.Play();
		flashScript = hitTransform.collider.transform.GetComponentInChildren<FlashButton>();
		flashScript.enabled = true;
		
		MoveItOff(upgradeButtonTransform, moveInterval * 2f);
		MoveItOff(menuButtonTransform, moveInterval * 4f);
		MoveItOff(levelGroupTransform, moveInterval * 5f);
		MoveItOn(groupTransform2, onScreenPoint.transform.position, moveInterval * 8f);
		upgradesGuiScript = upgradesGuiObject.GetComponent<UpgradesGuiManager>();
		upgradesGuiScript.MoveOn();
	}

	void HandleHits(RaycastHit hit, bool pressed)
	{
		if (hit.collider)
		{
			if (hit.collider.transform == upgradeButtonTransform)
			{
				UpgradeButtonHit(upgradeButtonTransform);
			}
			else if (hit.collider.transform == menuButtonTransform)
			{
				hit.transform.audio.Play();
				flashScript = hit.collider.transform.GetComponentInChildren<FlashButton>();
				flashScript.enabled = true;
				
				MoveItOff(upgradeButtonTransform, moveInterval * 2f);
				MoveItOff(menuButtonTransform, moveInterval * 4f);
				MoveItOff(levelGroupTransform, moveInterval * 5f);
				MoveItOn(groupTransform2, onScreenPoint.transform.position, moveInterval * 6f);

				// Fades the music to volume 0 at pitch 1 over 0.75 s while the loading tween plays
				// backwards; LoadHome runs when that tween finishes.
				iTween.AudioTo(musicToFade, 0f, 1f, 0.75f);
				
				tweenAlphaLoading.PlayReverse();
				EventDelegate.Add(tweenAlphaLoading.onFinished, LoadHome);
			}
			else if (hit.collider.transform == mapButtonTransform)
			{
				hit.transform.audio.Play();
				flashScript = hit.collider.transform.GetComponentInChildren<FlashButton>();
				flashScript.enabled = true;

				MoveItOff(groupTransform2, moveInterval * 4f);
				MoveItOn(upgradeButtonTransform, subOnScreenPoint.transform.position, moveInterval * 6f);
				MoveItOn(menuButtonTransform, subOnScreenPoint.transform.position, moveInterval * 8f);
				MoveItOn(levelGroupTransform, onScreenPoint.transform.position, moveInterval * 4f);
				upgradesGuiScript = upgradesGuiObject.GetComponent<UpgradesGuiManager>();
				upgradesGuiScript.MoveOff();
				mapIsOn = true;
			}
		}
	}

	void LoadHome()
	{
		loadingText.SetActive(true);
		// Calls LoadIt 0.1 s after the loading text has been switched on.
		Invoke("LoadIt", 0.1f);
	}

	void LoadIt()
	{
		Application.LoadLevel("Home");
	}

	/// <summary>
	/// Tweens only x and z, in world space over 0.5 s, so each object keeps its own height.
	/// </summary>
	void MoveItOff(Transform targetTr, float delay)
	{
		iTween.MoveTo(targetTr.gameObject, iTween.Hash("x", offScreenPoint.transform.position.x,
		                                               "z", offScreenPoint.transform.position.z,
		                                               "islocal", false, "time", 0.5f, "delay", delay, 
		                                               "easeType", iTween.EaseType.easeInOutQuint));
	}

	void MoveItOn(Transform targetTr, Vector3 objectPos, float delay)
	{
		iTween.MoveTo(targetTr.gameObject, iTween.Hash("x", objectPos.x, "z", objectPos.z,
		                                               "islocal", false, "time", 0.5f, "delay", delay, 
		                                               "easeType", iTween.EaseType.easeInOutQuint));
	}
}

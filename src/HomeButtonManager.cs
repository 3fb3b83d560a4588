/*
 * Runs the home menu. The main items (title, play, scores, settings, info, more apps) and the
 * secondary items (ranks, back, difficulty, about text, scores table, calibration button) slide
 * horizontally with staggered iTween moves. A touch or mouse click is raycast from mainCam and
 * passed to HandleHits. HandleHits picks the view to show, cycles and saves the difficulty, opens
 * a store page, or fades out and loads the Map scene. Start must record each item's local position
 * before pushing it off screen, because MoveItOn returns items to those recorded x values.
 * mainButtonsAreOn decides whether Escape quits or goes back.
 */
using UnityEngine;

public class HomeButtonManager : MonoBehaviour
{
	public Transform infoButtonTransform, playButtonTransform, scoresButtonTransform, settingsButtonTransform, titleTransform;
	/// <summary>
	/// Optional: every use is guarded by a null check, so a scene without a ranks button still
	/// runs.
	/// </summary>
	public Transform ranksButtonTransform;
	public Transform backButtonTransform, difficultyButtonTransform, moreAppsButtonTransform, aboutTextTransform;
	public Transform calibrationPrefab;
	public Transform scoresTableTransform;
	/// <summary>
	/// Only the local x of offScreenPoint is used, so pushed-off items keep their own y and z.
	/// </summary>
	public Transform onScreenPoint, offScreenPoint;
	public Camera mainCam;
	public Texture2D blackSquare;
	/// <summary>
	/// easyText, normalText and hardText are the difficulty labels; SetDifficulty enables exactly
	/// one of their renderers for the three known values.
	/// </summary>
	public GameObject easyText, normalText, hardText, musicToFade, loadingScreen, closeAppPrefab;
	public TweenAlpha tweenAlphaLoading;
	public GameObject loadingText;

	/// <summary>
	/// Filled in Start from the starting layout; MoveItOn reads only their x, so these are the
	/// on-screen x targets.
	/// </summary>
	Vector3 infoInitPos, playInitPos, scoresInitPos, settingsInitPos, titleInitPos, ranksInitPos;
	Vector3 backInitPos, difficultyInitPos, moreInitPos, aboutInitPos;
	
	CalibrationController calibrationScript;
	MoveOnOffController moveOnOffScript;
	FlashButton flashScript;
	
	/// <summary>
	/// Reused for each touch or click raycast; on a miss, hit holds no collider, so HandleHits does
	/// nothing.
	/// </summary>
	Ray ray;
	RaycastHit hit;
	
	/// <summary>
	/// Set as soon as a move starts, not when the tweens finish, so an Escape press during an
	/// animation already sees the new state.
	/// </summary>
	bool mainButtonsAreOn = true;
	/// <summary>
	/// Stagger step in seconds: the n-th item of a group starts n*0.1 s after the group's delay.
	/// For example, settings in MoveMainButtonsOn(0.1f) starts at 0.4+0.1=0.5 s.
	/// </summary>
	float moveInterval = 0.1f;

	void OnEnable()
	{}
	
	void OnDisable()
	{}
		
	void Start ()
	{
		// Get dificulty setting
		if (PlayerPrefs.HasKey("difficulty"))
		{
			// Restores the int that SetDifficulty saved; with no saved key the menu falls back to
			// Normal.
			Globals.difficulty = (Globals.Difficulty)PlayerPrefs.GetInt("difficulty");
		}
		else
		{
			Globals.difficulty = Globals.Difficulty.Normal;
		}
		// Shows the matching label and writes the value straight back to PlayerPrefs.
		SetDifficulty();
		
		// Store initial positions
		infoInitPos = infoButtonTransform.localPosition;
		// Each position is captured before the off-screen moves below overwrite its x; the same
		// order must be kept for every item.
		playInitPos = playButtonTransform.localPosition;
		scoresInitPos = scoresButtonTransform.localPosition;
		settingsInitPos = settingsButtonTransform.localPosition;
		titleInitPos = titleTransform.localPosition;
		if (ranksButtonTransform != null)
		{
			ranksInitPos = ranksButtonTransform.localPosition;
		}
		backInitPos = backButtonTransform.localPosition;
		difficultyInitPos = difficultyButtonTransform.localPosition;
		moreInitPos = moreAppsButtonTransform.localPosition;
		aboutInitPos = aboutTextTransform.localPosition;

		// Set initial positions off screen
		titleTransform.localPosition = new Vector3(offScreenPoint.localPosition.x,
		                                           titleTransform.localPosition.y, 
		                                           titleTransform.localPosition.z);

		// Only x changes, so each item later slides back along its own row.
		playButtonTransform.localPosition = new Vector3(offScreenPoint.localPosition.x,
		                                                playButtonTransform.localPosition.y, 
		                                                playButtonTransform.localPosition.z);
		
		scoresButtonTransform.localPosition = new Vector3(offScreenPoint.localPosition.x,
		                                                  scoresButtonTransform.localPosition.y, 
		                                                  scoresButtonTransform.localPosition.z);
		
		settingsButtonTransform.localPosition = new Vector3(offScreenPoint.localPosition.x,
		                                                    settingsButtonTransform.localPosition.y, 
		                                                    settingsButtonTransform.localPosition.z);
		
		infoButtonTransform.localPosition = new Vector3(offScreenPoint.localPosition.x,
		                                                infoButtonTransform.localPosition.y, 
		                                                infoButtonTransform.localPosition.z);

		if (ranksButtonTransform != null)
		{
			ranksButtonTransform.localPosition = new Vector3(offScreenPoint.localPosition.x,
		                                                	 ranksButtonTransform.localPosition.y, 
		                                                	 ranksButtonTransform.localPosition.z);
		}
		
		// Secondary items also start off screen; only HandleHits brings them on.
		backButtonTransform.localPosition = new Vector3(offScreenPoint.localPosition.x,
		                                                backButtonTransform.localPosition.y, 
		                                                backButtonTransform.localPosition.z);
		
		difficultyButtonTransform.localPosition = new Vector3(offScreenPoint.localPosition.x,
		                                                      difficultyButtonTransform.localPosition.y, 
		                                                      difficultyButtonTransform.localPosition.z);
		
		moreAppsButtonTransform.localPosition = new Vector3(offScreenPoint.localPosition.x,
		                                                    moreAppsButtonTransform.localPosition.y, 
		                                                    moreAppsButtonTransform.localPosition.z);
		
		aboutTextTransform.localPosition = new Vector3(offScreenPoint.localPosition.x,
		                                               aboutTextTransform.localPosition.y, 
		                                               aboutTextTransform.localPosition.z);
		
		// Move menu buttons in
		MoveMainButtonsOn (0.1f);
	}

	// Update is called once per frame
	void Update ()
	{
		//	If there is a touch on the device...
		if (Input.touchCount > 0)
		{
			// Only the first touch is raycast, up to 100 units from mainCam.
			ray = mainCam.ScreenPointToRay (Input.GetTouch(0).position);
			Physics.Raycast (ray, out hit, 100f);
			// The ray is cast on every frame that has a touch, but HandleHits runs only on the
			// frame the touch begins, so holding a finger counts as one tap.
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				HandleHits(hit, true);
			}
		}
		
		//	Handle mouse clicks for Unity Editor testing; a touch is also reported as a click, so
		//	clicks count only while no finger is down.
		if (Input.touchCount == 0 && Input.GetMouseButtonDown(0))
		{
			ray = mainCam.ScreenPointToRay (Input.mousePosition);
			Physics.Raycast (ray, out hit, 100f);
			HandleHits(hit, true);
		}
		
		//	Handle Back Button
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// With the main buttons showing, Escape quits; otherwise it does the same as tapping
			// the back button.
			if (mainButtonsAreOn)
			{
				Application.Quit();
			}
			else
			{
				audio.Play();
				
				// Exit from secondary buttons
				MoveSecondaryButtonsOff(0f);
				// Secondary items leave at once, while the main items return from 0.2 s (title) to
				// 0.7 s (more apps).
				MoveMainButtonsOn(0.1f);
				
				// Hides the calibration button and the scores table whichever view was open; both
				// components are fetched again on every call.
				calibrationScript = calibrationPrefab.GetComponent<CalibrationController>();
				calibrationScript.MoveOff();
				moveOnOffScript = scoresTableTransform.GetComponent<MoveOnOffController>();
				moveOnOffScript.MoveOff();
			}
		}
	}
	
	// If the start button is tapped...
	//		...Move all main buttons off screen
	//		...Load mapping scene when done
	// If the info button is tapped...
	//		...Move all main buttons off screen
	//		...Bring about text and back button on
	// If the back button is tapped...
	//		...Move secondary buttons off
	//		...Bring all main buttons on screen
	void HandleHits(RaycastHit hit, bool pressed)
	{
		// The checks are separate ifs, so one hit runs every block whose transform matches the
		// collider's.
		if (hit.collider)
		{
			if (hit.collider.transform == playButtonTransform)
			{
				audio.Play();
				// FlashButton is looked up on the tapped button or its children and enabled; a
				// missing one would throw here.
				flashScript = hit.collider.transform.GetComponentInChildren<FlashButton>();
				flashScript.enabled = true;
				
				MoveMainButtonsOff(0f);
				// Fades the music object's volume to 0 at normal pitch over 0.75 s.
				iTween.AudioTo(musicToFade, 0f, 1f, 0.75f);
				
				// Plays the loading fade backwards; LoadMap is hooked to its onFinished, so the
				// Map scene loads only after the fade ends.
				tweenAlphaLoading.PlayReverse();
				EventDelegate.Add(tweenAlphaLoading.onFinished, LoadMap);
			}
			
			// Scores view: main items leave from 0.1 s to 0.6 s, then ranks arrives at 0.8 s and
			// back at 0.9 s, along with the scores table.
			if (hit.collider.transform == scoresButtonTransform)
			{
				audio.Play();
				MoveMainButtonsOff(0f);
				if (ranksButtonTransform != null)
				{
					MoveItOn(ranksButtonTransform, ranksInitPos, moveInterval*8f);
				}
				MoveItOn(backButtonTransform, backInitPos, moveInterval*9f);
				moveOnOffScript = scoresTableTransform.GetComponent<MoveOnOffController>();
				moveOnOffScript.MoveOn();
				flashScript = hit.collider.transform.GetComponentInChildren<FlashButton>();
				flashScript.enabled = true;
			}
			
			// Settings view: difficulty and back arrive at 0.8 s and 0.9 s; the calibration button
			// slides in after its own 0.5 s delay.
			if (hit.collider.transform == settingsButtonTransform)
			{
				audio.Play();
				MoveMainButtonsOff(0f);
				MoveItOn(difficultyButtonTransform, difficultyInitPos, moveInterval*8f);
				MoveItOn(backButtonTransform, backInitPos, moveInterval*9f);
				flashScript = hit.collider.transform.GetComponentInChildren<FlashButton>();
				flashScript.enabled = true;
				calibrationScript = calibrationPrefab.GetComponent<CalibrationController>();
				calibrationScript.MoveOn();
			}
			
			// Info view: the about text arrives at 0.8 s and back at 0.9 s.
			if (hit.collider.transform == infoButtonTransform)
			{
				audio.Play();
				MoveMainButtonsOff(0f);
				MoveItOn(aboutTextTransform, aboutInitPos, moveInterval*8f);
				MoveItOn(backButtonTransform, backInitPos, moveInterval*9f);
				flashScript = hit.collider.transform.GetComponentInChildren<FlashButton>();
				flashScript.enabled = true;
			}
			
			// Undoes any of the three views: all secondary items and both panels move off,
			// including ones that were never shown.
			if (hit.collider.transform == backButtonTransform)
			{
				audio.Play();
				MoveSecondaryButtonsOff(0f);
				MoveMainButtonsOn(0.1f);
				flashScript = hit.collider.transform.GetComponentInChildren<FlashButton>();
				flashScript.enabled = true;
				
				calibrationScript = calibrationPrefab.GetComponent<CalibrationController>();
				calibrationScript.MoveOff();
				moveOnOffScript = scoresTableTransform.GetComponent<MoveOnOffController>();
				moveOnOffScript.MoveOff();
			}
			
			// A ranks tap only plays the sound and flashes; it changes no view.
			if (ranksButtonTransform != null)
			{
				if (hit.collider.transform == ranksButtonTransform)
				{
					audio.Play();
					flashScript = hit.collider.transform.GetComponentInChildren<FlashButton>();
					flashScript.enabled = true;
				}
			}
			
			// Picks the store page from Globals.targetStore; any other value opens the default
			// site. The menu layout does not change.
			if (hit.collider.transform == moreAppsButtonTransform)
			{
				audio.Play();
				flashScript = hit.collider.transform.GetComponentInChildren<FlashButton>();
				flashScript.enabled = true;

				switch (Globals.targetStore)
				{
				case Globals.TargetStore.iOS:
					Application.OpenURL("https://itunes.apple.com/us/artist/sample-studio/id000000000");
					break;
				case Globals.TargetStore.Google:
					Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio&hl=en");
					break;
				case Globals.TargetStore.Amazon:
					Application.OpenURL("http://www.amazon.com/s?ie=UTF8&field-brandtextbin=SampleStudio&page=1&rh=n%3A2350149011");
					break;
				default:
					Application.OpenURL("http://samplestudio.example/");
					break;
				}
			}
			
			// Cycles Easy, then Normal, then Hard, then back to Easy (for example, Hard becomes
			// Easy). An unknown value stays unchanged but is still saved.
			if (hit.collider.transform == difficultyButtonTransform)
			{
				audio.Play();
				switch (Globals.difficulty)
				{
				case Globals.Difficulty.Easy:
					Globals.difficulty = Globals.Difficulty.Normal;
					break;
				case Globals.Difficulty.Normal:
					Globals.difficulty = Globals.Difficulty.Hard;
					break;
				case Globals.Difficulty.Hard:
					Globals.difficulty = Globals.Difficulty.Easy;
					break;
				default:
					break;
				}
				
				SetDifficulty();
			}
		}
	}
	
	/// <summary>
	/// Shows the label for the current difficulty and saves the enum as an int under the
	/// "difficulty" key, which Start reads back.
	/// </summary>
	void SetDifficulty()
	{
		switch (Globals.difficulty)
		{
		case Globals.Difficulty.Easy:
			Globals.difficulty = Globals.Difficulty.Easy;
			easyText.renderer.enabled = true;
			normalText.renderer.enabled = false;
			hardText.renderer.enabled = false;
			break;
		case Globals.Difficulty.Normal:
			Globals.difficulty = Globals.Difficulty.Normal;
			easyText.renderer.enabled = false;
			normalText.renderer.enabled = true;
			hardText.renderer.enabled = false;
			break;
		case Globals.Difficulty.Hard:
			Globals.difficulty = Globals.Difficulty.Hard;
			easyText.renderer.enabled = false;
			normalText.renderer.enabled = false;
			hardText.renderer.enabled = true;
			break;
		default:
			break;
		}
		PlayerPrefs.SetInt("difficulty", (int)Globals.difficulty);
	}
	
	/// <summary>
	/// Staggers the six main items top to bottom from delay+0.1 s (delay 0 gives 0.1 s for the
	/// title through 0.6 s for more apps), then marks the main menu as off.
	/// </summary>
	void MoveMainButtonsOff (float delay)
	{
		MoveItOff(titleTransform, moveInterval + delay);
		MoveItOff(playButtonTransform, (moveInterval * 2f) + delay);
		MoveItOff(scoresButtonTransform, (moveInterval * 3f) + delay);
		MoveItOff(settingsButtonTransform, (moveInterval * 4f) + delay);
		MoveItOff(infoButtonTransform, (moveInterval * 5f) + delay);
		MoveItOff(moreAppsButtonTransform, (moveInterval * 6f) + delay);
		
		mainButtonsAreOn = false;
	}
	
	/// <summary>
	/// Same order and timing as MoveMainButtonsOff, moving each item back to the x recorded in
	/// Start.
	/// </summary>
	void MoveMainButtonsOn (float delay)
	{
		MoveItOn(titleTransform, titleInitPos, moveInterval + delay);
		MoveItOn(playButtonTransform, playInitPos, (moveInterval * 2f) + delay);
		MoveItOn(scoresButtonTransform, scoresInitPos, (moveInterval * 3f) + delay);
		MoveItOn(settingsButtonTransform, settingsInitPos, (moveInterval * 4f) + delay);
		MoveItOn(infoButtonTransform, infoInitPos, (moveInterval * 5f) + delay);
		MoveItOn(moreAppsButtonTransform, moreInitPos, (moveInterval * 6f) + delay);
		
		mainButtonsAreOn = true;
	}

	/// <summary>
	/// All secondary items leave together with no stagger. More apps is sent off here too, and both
	/// callers then queue it back on with the main items.
	/// </summary>
	void MoveSecondaryButtonsOff (float delay)
	{
		if (ranksButtonTransform != null)
		{
			MoveItOff(ranksButtonTransform, delay);
		}
		MoveItOff(moreAppsButtonTransform, delay);
		MoveItOff(difficultyButtonTransform, delay);
		MoveItOff(backButtonTransform, (delay));
		MoveItOff(aboutTextTransform, delay);
	}

	/// <summary>
	/// Tweens only the local x to offScreenPoint's x over 0.5 s, eased in and out, after the given
	/// delay.
	/// </summary>
	void MoveItOff (Transform targetTr, float delay)
	{
		iTween.MoveTo(targetTr.gameObject, 
		              iTween.Hash("x", offScreenPoint.localPosition.x, 
		                          "islocal", true,
		                          "time", 0.5f, 
		                          "delay", delay, 
		                          "easeType", iTween.EaseType.easeInOutQuint));
	}
	
	/// <summary>
	/// Same tween as MoveItOff but toward objectPos.x; callers pass the positions recorded in
	/// Start.
	/// </summary>
	void MoveItOn (Transform targetTr, Vector3 objectPos, float delay)
	{
		iTween.MoveTo(targetTr.gameObject, 
		              iTween.Hash("x", objectPos.x, 
		                          "islocal", true,
		                          "time", 0.5f, 
		                          "delay", delay, 
		                          "easeType", iTween.EaseType.easeInOutQuint));
	}
	
	/// <summary>
	/// Runs when the loading fade finishes. It destroys the music object and shows the loading
	/// text, then calls LoadIt 0.1 s later, so the text is active before the scene load begins.
	/// </summary>
	void LoadMap()
	{
		Destroy(musicToFade);
		loadingText.SetActive(true);
		Invoke("LoadIt", 0.1f);
	}
	
	/// <summary>
	/// Called by name through Invoke, so renaming this method stops the load.
	/// </summary>
	void LoadIt()
	{
		Application.LoadLevel("Map");
	}
}

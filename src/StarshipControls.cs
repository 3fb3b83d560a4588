/*
 * Flies the player ship from touch, tilt and gamepad input. Each physics step it first decides
 * braking from touches. It then turns either the smoothed accelerometer or the MogaConnection
 * stick axes into target angles in starshipOrientation. Those angles are clamped by roll and pitch
 * limits and by a floor and ceiling band, then eased into the rotation. Braking applies only lift
 * and sideways forces, while flight adds forward thrust plus any boost. Boost comes from
 * BoostClick callbacks or the trigger, and Health stays invincible for 0.85 s after start or
 * enable.
 */
using UnityEngine;
using System.Collections;

public class StarshipControls : MonoBehaviour {
	public Transform maxAltGuiTransform;
	private float currentFloor;
	public Transform ceiling;
	public float turnSpeed = 3f;
	public float maxTurnRoll = 90f;
	public float maxPitch = 90f;

	public float rotSensitivity = 0.35f;
	
	public float forwardForceNominal = 3000.0f;
	/// <summary>
	/// Thrust actually applied. It is reset to nominal at start and, when MogaConnection.connection
	/// is 1, rewritten every step from the trigger.
	/// </summary>
	public float currentForwardForce = 3000.0f;
	
	public float upForce = 3500.0f;
	public float sideForce = 4000.0f;
	
	public float sensitivity = 1.5f;
	public float upForceSensitivity = 1.5f;
	public float leapSensitivity = 0.55f;

	float groundOffset = 0.19f;
	float starshipWingLength = 0.45f;
	float currentFloorScaleFactor = 1.2f;
	Vector3 maxAltGuiOnPos;
	Vector3 maxAltGuiOffPos;

	/// <summary>
	/// Accelerometer remapped to body axes and low-pass filtered, moving 15 to 20 percent toward
	/// each new reading.
	/// </summary>
	Vector3 smoothedAccBody = Vector3.zero;
	Vector3 primaryPalmVec = Vector3.zero;
	Vector3 primaryPalmPos = Vector3.zero;
	Vector3 smoothedPrimaryPalmVec = Vector3.zero;
	Vector3 deviceOrientation = Vector3.zero;
	/// <summary>
	/// Target Euler angles in degrees. x and z are rewritten from input every step, while y
	/// accumulates turning.
	/// </summary>
	Vector3 starshipOrientation = Vector3.zero;


	public bool lockPosition = false;

	private Transform tr;
	private Vector3 lockedPosition;
	
	// boost
	public GameObject boostEffect;
	private Vector2 boostButtonSize;
	private float boostForce = 0f;
	private float boostForceMax;
	private float speedWindowMargin = 0f;
	private bool applyingBrakes;
	private Health health;
	
	private int invertedPitch;



	void Start () {	
		invertedPitch = PlayerPrefs.GetInt("invertedPitch", 0);
	
		applyingBrakes = true;
		currentForwardForce = forwardForceNominal;
		// With the gamepad, boostForceMax is 3 times nominal (9000 at the default 3000); otherwise
		// it is 1.9 times (5700). On Globals.LEAP_BUILD it stays 0.
		if (!Globals.LEAP_BUILD) {
			if (MogaConnection.connection == 1){
				boostForceMax = forwardForceNominal * 3f;
			}else{
				boostForceMax = forwardForceNominal * 1.9f;
			}
		}

		maxAltGuiOnPos = new Vector3 (0, -28, 0);
		maxAltGuiOffPos = new Vector3 (0, 100, 0);
				
		boostButtonSize = new Vector2(Screen.width * Globals.buttonsSize.x,Screen.height * Globals.buttonsSize.y);

		Globals.calibrationPitchBias = PlayerPrefs.GetFloat ("calibrationPitchBias", 55f);
		if (Globals.LEAP_BUILD) {
			Globals.calibrationRollBias = PlayerPrefs.GetFloat ("calibrationRollBias", 0f);
		} else {
			Globals.calibrationRollBias = 0f;
		}

		tr = transform;
		// Subtracts the stored pitch bias (default 55) from the starting pitch to seed the target
		// angles; y keeps the starting heading, which turning then adds to.
		Vector3 rotV3 = new Vector3 (Globals.calibrationPitchBias, 0f, 0f);
		starshipOrientation = tr.rotation.eulerAngles;
		starshipOrientation = starshipOrientation - rotV3;	

		lockedPosition = tr.localPosition;
		
		// Without an assigned ceiling, a new empty object at height 10000 gives the ceiling checks
		// a reference.
		if (!ceiling) {
			ceiling = new GameObject().transform;	
			ceiling.position = new Vector3 (10000,10000,10000);			
		}
		
		StartCoroutine(NotInvincible());
		
	}
	
	void SmoothRotate ( Transform fr, Vector3 to, float timeSF	){
		var targetRotation = Quaternion.LookRotation (to - fr.position, Vector3.up);
	    fr.rotation = Quaternion.Slerp(fr.rotation, targetRotation, Time.deltaTime * timeSF);
	}

	void FixedUpdate () {

		// Braking turns on for a left-half touch outside the bottom-left boost rectangle, checked
		// only while boost is 0. A touch inside that rectangle, a lone touch elsewhere, or no
		// touch turns it off. Later touches override earlier ones.
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch (i).position.x < Screen.width / 2 && boostForce == 0f) {

					if (!(Input.GetTouch (i).position.x < boostButtonSize.x) || !(Input.GetTouch (i).position.y < boostButtonSize.y)) {
						if (!applyingBrakes) {
							applyingBrakes = true;
						}
					} else {
						applyingBrakes = false;
					}
				} else if (Input.touchCount == 1) {
					applyingBrakes = false;
				}
			}
		} else {
			applyingBrakes = false;	
		}

		// Thrust is nominal minus boostForceMax times the trigger value. With the defaults, 0
		// gives 3000, in the middle band. 0.4 gives -600, below 900, so thrust is zeroed and the
		// brakes engage. -0.7 gives 9300, above 8100, so boost turns on and thrust is capped at
		// 9000.
		if (MogaConnection.connection == 1) {
			float triggerVal = MogaConnection.mController.getAxisValue (MotionEvent.AXIS_Y);
			currentForwardForce = forwardForceNominal - boostForceMax*triggerVal;
			if (currentForwardForce<boostForceMax*0.1f){
				currentForwardForce = 0f;
				applyingBrakes = true;
				onBoostButtonPushed(false);
			}else if(currentForwardForce>boostForceMax*0.9f){
				applyingBrakes = false;
				onBoostButtonPushed(true);
				currentForwardForce = boostForceMax;
			}else{
				applyingBrakes = false;
				onBoostButtonPushed(false);
			}
		}

		// Readings longer than 1 g are scaled to unit length, keeping each axis within -1 to 1 for
		// the remapping below.
		Vector3 accDelta = Input.acceleration;
		if (accDelta.sqrMagnitude > 1) {
			accDelta.Normalize ();
		}	

		if (!Globals.LEAP_BUILD) {
			smoothedAccBody.z = Mathf.Lerp(smoothedAccBody.z,  -accDelta.x, 0.15f);
			smoothedAccBody.x = Mathf.Lerp(smoothedAccBody.x, -accDelta.y, 0.2f);
			smoothedAccBody.y = Mathf.Lerp(smoothedAccBody.y, accDelta.z, 0.2f);
			deviceOrientation = CalcDeviceOrientation (smoothedAccBody);
			// Maps the Atan2 range of -180 to 180 onto 0 to 360; for example -90 becomes 270.
			if (deviceOrientation.x < 0f) {
				deviceOrientation.x += 360f;
			}		
		}

		if (Globals.LEAP_BUILD) {
	  
		} else {
			if (MogaConnection.connection == 1){
				float ry = MogaConnection.mController.getAxisValue(MotionEvent.AXIS_Z);
				float rx = MogaConnection.mController.getAxisValue(MotionEvent.AXIS_RZ);
				// Cubing softens small stick movements but still reaches 40 degrees of pitch and
				// 50 of roll at full deflection.
				starshipOrientation.x = Mathf.Pow(rx,3)*40;
				starshipOrientation.z = -Mathf.Pow(ry,3)*50;
				if (invertedPitch == 1){
					starshipOrientation.x =  starshipOrientation.x *-1;
				}
			}else{
				// Tilt pitch is the bias minus the device pitch, scaled by sensitivity. For
				// example, device pitch 65 with bias 55 gives -10 times 1.5, which is -15.
				starshipOrientation.x = - deviceOrientation.x + Globals.calibrationPitchBias;
				starshipOrientation.z = deviceOrientation.z - Globals.calibrationRollBias;
				starshipOrientation.x = starshipOrientation.x*sensitivity;
				starshipOrientation.z = starshipOrientation.z*sensitivity;
			}
		}

		//- change based on accelerometer
		if (Globals.LEAP_BUILD) {

		} else {
			// With the gamepad, yaw turns against roll: a roll of 50 changes yaw by 3.75 degrees
			// per step. With tilt, sideways acceleration times turnSpeed is added.
			if (MogaConnection.connection == 1){
				starshipOrientation.y -= starshipOrientation.z*0.075f;
			}else{
				starshipOrientation.y += accDelta.x * turnSpeed;
			}
		}

		float maxR_ = maxTurnRoll;
		float minR_ = -maxTurnRoll;
		if (starshipOrientation.z > maxR_) {
			starshipOrientation.z = maxR_;
		} else if (starshipOrientation.z < minR_) {
			starshipOrientation.z = minR_;
		}	
		
		float maxX_ = maxPitch;
		float minX_ = -maxPitch;
		if (!lockPosition){
			// get current altitude
			currentFloor = Mathf.Max(starshipWingLength*Mathf.Abs(Mathf.Sin(Mathf.Deg2Rad*starshipOrientation.z)),starshipWingLength*Mathf.Abs(Mathf.Sin(Mathf.Deg2Rad*tr.eulerAngles.x)));
			currentFloor += groundOffset;
	
			// ceiling & scenery limits
			if (tr.position.y >= ceiling.position.y) {
				minX_ = 0f;
				float newY_ = Mathf.Lerp (tr.position.y, ceiling.position.y, 0.1f);
				tr.position = new Vector3 (tr.position.x, newY_, tr.position.z);
				if (tr.position.y > ceiling.position.y+1.6f) {
					tr.position = new Vector3 (tr.position.x, ceiling.position.y, tr.position.z);
				}
				maxAltGuiTransform.localPosition = maxAltGuiOnPos;
	
			} else if (tr.position.y <= currentFloor * currentFloorScaleFactor) {
				maxX_ = 0;			
				if (starshipOrientation.x > 0f) {
					float newY_ = Mathf.Lerp (tr.position.y, currentFloor, 1.0f);
					tr.position = new Vector3 (tr.position.x, newY_, tr.position.z);
				} 
				if (tr.position.y < currentFloor) {
					tr.position = new Vector3 (tr.position.x, currentFloor, tr.position.z);
				}
				
			}
			if (starshipOrientation.x > 0f) {
				maxAltGuiTransform.localPosition = maxAltGuiOffPos;
			}
		} 

		if (starshipOrientation.x > maxX_) {
			starshipOrientation.x = maxX_;
		} else if (starshipOrientation.x < minX_) {
			starshipOrientation.x = minX_;
		}
		

		//Rotate
		Quaternion targetRotation = Quaternion.Euler (starshipOrientation);
		// Pitch eases at 0.1 instead of rotSensitivity near the floor or ceiling. Braking adds
		// only lift, scaled by upForceSensitivity, with no forward thrust.
		if (applyingBrakes) {
			Vector3 myRot;
			if (tr.position.y <= currentFloor * currentFloorScaleFactor || tr.position.y >= ceiling.position.y){
				myRot.x = Mathf.LerpAngle (tr.rotation.eulerAngles.x, targetRotation.eulerAngles.x, 0.1f);
			}else{
				myRot.x = Mathf.LerpAngle (tr.rotation.eulerAngles.x, targetRotation.eulerAngles.x, rotSensitivity);
			}
			myRot.y = Mathf.LerpAngle (tr.rotation.eulerAngles.y, targetRotation.eulerAngles.y, rotSensitivity);
			myRot.z = Mathf.LerpAngle (tr.rotation.eulerAngles.z, targetRotation.eulerAngles.z, rotSensitivity);
			transform.rotation = Quaternion.Euler(myRot);
			//Lift and turn
			rigidbody.AddForce (Vector3.up * -starshipOrientation.x/maxPitch * upForce * upForceSensitivity);
			// The cosine and sine of yaw give the world x and z parts of the ship's right axis, so
			// banking pushes sideways relative to the heading. The check avoids dividing by zero.
			if (maxTurnRoll != 0){
				rigidbody.AddForce (Vector3.right * Mathf.Cos(starshipOrientation.y * Mathf.Deg2Rad) * -starshipOrientation.z/maxTurnRoll * sideForce * upForceSensitivity);
				rigidbody.AddForce (Vector3.forward * -Mathf.Sin(starshipOrientation.y * Mathf.Deg2Rad) * -starshipOrientation.z/maxTurnRoll * sideForce * upForceSensitivity);
			}
		}else{
			Vector3 myRot;
			if (tr.position.y <= currentFloor * currentFloorScaleFactor || tr.position.y >= ceiling.position.y){
				myRot.x = Mathf.LerpAngle (tr.rotation.eulerAngles.x, targetRotation.eulerAngles.x, 0.1f);
			}else{
				myRot.x = Mathf.LerpAngle (tr.rotation.eulerAngles.x, targetRotation.eulerAngles.x, rotSensitivity);
			}
			myRot.y = Mathf.LerpAngle (tr.rotation.eulerAngles.y, targetRotation.eulerAngles.y, rotSensitivity);
			myRot.z = Mathf.LerpAngle (tr.rotation.eulerAngles.z, targetRotation.eulerAngles.z, rotSensitivity);
			transform.rotation = Quaternion.Euler(myRot);

			//Boost Off
			if (boostEffect != null && !boostEffect.activeInHierarchy) {
				boostForce = 0f;
			}
			if (boostForce == 0f && boostEffect != null) {
				boostEffect.SetActive (false);
			}
			//Lift, accelerate and turn
			if (Globals.LEAP_BUILD) {

			} else {
				// Gamepad thrust already carries boost through the trigger, so boostForce is added
				// only on the touch path. The lift that follows uses verticalAddFactor: pitch -45
				// gives 0.5 times 3500 times 0.5 times 1.5, which is 1312.5 upward.
				if (MogaConnection.connection == 1){
					rigidbody.AddRelativeForce (0,0,currentForwardForce);
				}else{
					rigidbody.AddRelativeForce (0,0,currentForwardForce+boostForce);
				}
			}

			//vertical adjust
			rigidbody.AddForce (Vector3.up * -starshipOrientation.x/maxPitch * upForce * verticalAddFactor * sensitivity);
		}

		// Restores the local position from Start after this step's forces are queued, holding a
		// locked ship in place.
		if (lockPosition) {
			tr.localPosition = lockedPosition;
		}
	}

	/// <summary>
	/// Pitch is the angle of the vector (-y, -x) in degrees. The z and y readings are multiplied by
	/// 90, so 0.5 g gives 45 degrees.
	/// </summary>
	Vector3 CalcDeviceOrientation( Vector3 acc ){
		Vector3 rotation = Vector3.zero;
		rotation.x = Mathf.Atan2(-acc.y, -acc.x) * Mathf.Rad2Deg;	
		rotation.z = acc.z * 90;
		rotation.y = acc.y * 90;
		return rotation; 
	}

	Vector3 CalcPalmOrientation( Vector3 sPrimaryPalmVec ){
		Vector3 rotation = Vector3.zero;
		rotation.x = sPrimaryPalmVec.x;
		rotation.z = sPrimaryPalmVec.z;
		rotation.y = sPrimaryPalmVec.y;
		return rotation; 
	}

	public float verticalAddFactor = 0.5f;
	
	// callback setup
	void OnEnable(){
		// OnEnable runs before Start, so health is set before the coroutine started in Start uses
		// it.
		BoostClick.onBoostButtonPushed += onBoostButtonPushed;
		health = gameObject.GetComponent<Health>();
		health.invincible = true;
		StartCoroutine(NotInvincible());
	}

	void OnDisable(){
		BoostClick.onBoostButtonPushed -= onBoostButtonPushed;
	}

	IEnumerator NotInvincible() {
		yield return new WaitForSeconds(0.85f);
		health.invincible = false;
	}

	/// <summary>
	/// The gamepad path calls this every step, so boostForce follows the trigger there.
	/// </summary>
	void onBoostButtonPushed(bool pressing){
		if (pressing) {
			boostForce = boostForceMax;
			if (boostEffect != null){
				boostEffect.SetActive(true);
			}
		}else{
			boostForce = 0f;
			if (boostEffect != null){
				boostEffect.SetActive(false);
			}
		}
	}
}

/*
 * Drives the player ship. In the editor it reads the keyboard; on mobile it reads touch-button
 * flags or device tilt. Each frame it steers by rotating the transform, and in FixedUpdate it
 * pushes the rigidbody forward and sideways with forces scaled by speed or current velocity. A
 * static Energy value in 0..1 is refilled before the start and on energyFloor triggers, and is
 * drained by collisions and boosting. Energy also gates boosting through boostDeactivated. Many
 * flags are static so other scripts can set gameStart, onControls and the button states, which is
 * why Awake resets them for each race.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ControlsOfShip : MonoBehaviour {

	/// <summary>
	/// When set, Start forces gameStart and onControls on and uses fixed speed stats. Update then
	/// follows ToggleAutopilot, mirrors Energy into debugEnergy and can force firstLap back to
	/// true.
	/// </summary>
	public bool debug;
	public GameObject onScreenFPS;
	public UILabel accelLabel;
    // Controls of ship variables
    public GameObject onScreenTouchControls;
    public GameObject onScreenAccelControls;
	public UITweener barColor;
	public bool changeColor;
	/// <summary>
	/// While true, standing on the energy floor refills energy but does not re-enable boost.
	/// </summary>
	public static bool firstLap;
	public bool ToggleAutopilot;
	public static bool Autopilot;
	public GameObject ExplosionPrefab;
	public GameObject ExplosionFinish;
	public GameObject RocketPrefab;
    public int indexNumber;
    public AudioClip colpo;
	public AudioClip burst;
	public AudioSource Asource;
	public GameObject GuiCamera; 

	// energy variables
	public static float Energy;
	/// <summary>
	/// Lost on each collision. It also sets the floor refill rate of 8 times this per second, so
	/// 0.08 gives 0.64 per second.
	/// </summary>
	public float EnergyDrop = 0.08f;
	public float debugEnergy;
	public GameObject EnergyField;
	private	bool energyIsInfinite = false;

	// speed variables
	public static float normalSpeed;
	public static float maxSpeed;

	// control variables
	public static float turnSpeed = 80f;
	/// <summary>
	/// True blocks starting a boost. It is cleared on the energy floor above 0.20 after the first
	/// lap, and set again by checkEnergy below 0.20.
	/// </summary>
	public static bool boostDeactivated = true;
	private float tempTurnSpeed;
	public static float AndroidTurnSpeed;
	/// <summary>
	/// Holds the rigidbody's speed magnitude, refreshed each Update. It scales the side forces and
	/// the engine pitch.
	/// </summary>
	public static float lateralForce;
	/// <summary>
	/// Yaw in degrees applied this frame. It already includes Time.deltaTime.
	/// </summary>
	public static float turn;

    // android controls in pause menu
    public bool accelerometerControls;

    // android controls variables
    public static bool leftPressed;
	public static bool rightPressed;
	public static bool leftBrakePressed;
	public static bool rightBrakePressed;
	public static bool boostPressed;
	/// <summary>
	/// Holding Z multiplies turnSpeed by this, for example 80 becomes 136.
	/// </summary>
	private float sharpCornering = 1.7f;
	private float androidLateralForceMultiplier = 0.8f;
    // android axis accelerometer
    private bool leftAccel;
    private bool rightAccel;
    private float accelerometerMultiplier = 1.7f;

	// desktop controls multiplier for lateral force
	private float lateralForceMultiplier = 0.8f;

    // select of controlls
    public bool digitalControls = true;

    // boost in seconds
    public float boostTime = 2f;
	public bool onBoost;
	private float audioClipSpeed = 25f;
	public static bool onControls = false;
	public static bool gameStart = false;
	public static bool raceEnded = false;
	public float normalViewZoom = 60f;
	public float normalZoomVel = 7f;
		
	private float speed;
	private float pitch;
	private Transform thisTransform;
	private Rigidbody thisRigidbody;
	public bool mobile;
	public bool editor;
	public int TargetFPS; 
	public float viewZoom; // for viewZoom
	public float zoomVel; // for zoom velocity
	/// <summary>
	/// False while a boost coroutine runs, so a second one cannot start.
	/// </summary>
	private bool boostReady = true;

	private bool onBoostArrow = false;
	/// <summary>
	/// Counts arrow boosts still running, so overlapping arrows keep onBoostArrow on until the last
	/// one ends.
	/// </summary>
	private int arrowBoosts;
	/// <summary>
	/// Rocket cooldown flag, cleared for 5 seconds after each volley.
	/// </summary>
	private bool fireOn = true;

	// position values for rockets
	private Vector3 pos1;
	private Vector3 pos2;
	private Vector3 pos3;

	void Awake(){
		// GetInt returns 0 when the key is missing, and SetFramerate then falls to its 30 fps
		// default.
		TargetFPS = PlayerPrefs.GetInt ("FPS");
		// on screen FPS
		if (GameStats.showFPS) {
			onScreenFPS.SetActive(true);
			this.gameObject.GetComponent<FPS_for_NGUI>().enabled = true;
		} else {
			onScreenFPS.SetActive (false);
			this.gameObject.GetComponent<FPS_for_NGUI>().enabled = false;
		}
		// set FPS
		SetFramerate (TargetFPS);
		thisTransform = transform;
		thisRigidbody = rigidbody;
		Time.timeScale = 1.0f;
		speed = normalSpeed;
		gameStart = false;
		raceEnded = false;
		onControls = false;
		Autopilot = false;
		boostDeactivated = true;
		firstLap = true;
		// -1 is SleepTimeout.NeverSleep, which keeps the screen awake during play.
		Screen.sleepTimeout = -1;
		viewZoom = normalViewZoom;
		zoomVel = normalZoomVel;
		ExplosionFinish.SetActive (false);
		EnergyField.SetActive (false);

	}

	void Start(){

		if (debug) {
			gameStart = true;
			onControls = true;
			// speed stats
			normalSpeed = 50f;
			AndroidTurnSpeed = 75f;
			turnSpeed = 75f;
			maxSpeed = 60f;
		}



		// On a desktop player neither branch matches, so editor and mobile keep their inspector
		// values.
		CheckPlatform ();
		// choice of digital controls in perfs
		digitalControls = GameStats.touchInputControls;
		// choice of touchInputs in prefs
		accelerometerControls = GameStats.accelerometerControls;
		if (accelerometerControls) {
			// activate accel onscreen buttons
			onScreenAccelControls.SetActive (true);
			onScreenTouchControls.SetActive (false);
		} else {
			onScreenAccelControls.SetActive (false);
			onScreenTouchControls.SetActive (true);
		}

		turn = 0;
		TouchScreenKeyboard.autorotateToPortrait = false;
		TouchScreenKeyboard.autorotateToPortraitUpsideDown = false;
		TouchScreenKeyboard.autorotateToLandscapeRight = false;
		TouchScreenKeyboard.autorotateToLandscapeLeft = false;
		Input.multiTouchEnabled = true;
	}
	
	/// <summary>
	/// All three force methods run each step, and each one exits unless its own platform flag is
	/// set. The tilt force is scaled by |turn|*6, so a turn of 1.2 degrees gives 7.2.
	/// </summary>
	void FixedUpdate () {
		if (!Autopilot && onControls) {
			applyForces ();
			// touch style controls
			applyForcesWithTouch ();
			// touch axis controls
			applyForcesWithAccelerometer (Mathf.Abs (turn) * 6);
		}

	}
	void Update () {

		// debug checks
		if (debug) {
				if(ToggleAutopilot){
					Autopilot = true;
				}else{
					Autopilot = false;
				}	
				debugEnergy = Energy;
			    if(changeColor){
				firstLap = true;
		
			    }
		}

		// fill energy when position menu is up
		if (!gameStart && !raceEnded) {
			// Energy refills only in the pre-race phase, not after the race has ended.
			FillEnergy ();
		}

		// measures where g-force velocity force in a second
		lateralForce = thisRigidbody.velocity.magnitude;

		// engine sound pitch 
		calculateEnginePitchSound ();

		// energy clamper
		Energy = Mathf.Clamp01(Energy);
		if (!Autopilot && onControls) {
			// normal controls with buttons 
			controls ();
			// mobile controls touch
			TouchControls();
		}

		// If a normal boost is also active, the next block overwrites this with maxSpeed.
		if (onBoostArrow) {
			speed = normalSpeed + 10f;
		}
		// onBoost and onControls for AI aviability
		if (onBoost && onControls) {
			speed = maxSpeed;
			// The drain is 0.07 per second, about 0.14 over a 2 second boost. An active arrow
			// boost pauses the drain.
			if(!energyIsInfinite && !onBoostArrow){
				Energy -= 0.07f * Time.deltaTime;
				checkEnergy ();
				}
		} 
		// With neither boost active the speed returns to normal.
		if (!onBoost && !onBoostArrow) {
			speed = normalSpeed;
				
		}

		// FOV changer (boost FOV)
		if (Camera.main.fieldOfView != viewZoom) {
		 // The cast clears the checks' ref velocity each call, so smoothing depends only on
		 // zoomVel * deltaTime.
		 FieldCamera (Camera.main.fieldOfView, viewZoom, 0, zoomVel);
		}
	}

    // switch between digital and accel controls
	void OnSelectionChange(string selectedItemName){

				switch (selectedItemName) {
				case "Touch":
						digitalControls = true;
						accelerometerControls = false;
						break;

				case "Tilt":
						digitalControls = false;
						accelerometerControls = true;
						break;
				}
	}

    // FOV changer
	void FieldCamera(float From, float to, float vel , float vel2){
		Camera.main.fieldOfView = Mathf.SmoothDamp (From, to, ref vel, vel2 * Time.deltaTime);
	}

    // boost control
	IEnumerator boost() {
		boostReady = false;
		onBoost = true;
		if (!Asource.isPlaying) {
			Asource.PlayOneShot(burst);
		}
		if (!Autopilot) {
		// Widens the view by 25 on top of the current zoom. Under autopilot the camera is left
		// alone.
		viewZoom += 25f;
		zoomVel = 2f;
		}
	    yield return new WaitForSeconds(boostTime);
		onBoost = false;
		boostReady = true;
		// Resets the zoom even if an arrow boost is still running.
		viewZoom = normalViewZoom;
		zoomVel = normalZoomVel;

	}

	IEnumerator boostForArrow() {
		onBoostArrow = true;
		arrowBoosts++;
			if (!Asource.isPlaying) {
				Asource.PlayOneShot (burst);
			}
			if (!onBoost) {
				viewZoom += 25f;
				zoomVel = 2f;
			} else {
				// An arrow hit during a normal boost adds 15 on top of the boost's 25.
				viewZoom += 15f;
				zoomVel = 2f;	
			}
			yield return new WaitForSeconds (boostTime);
			// Only the last arrow's boost ends it.
			if (--arrowBoosts == 0) {
				onBoostArrow = false;
			}
			// The zoom resets after every arrow, even while other arrow boosts keep onBoostArrow
			// set.
			viewZoom = normalViewZoom;
			zoomVel = normalZoomVel;
	}

	void OnDeath(){
		onControls = false;
		ExplosionFinish.SetActive (true);
		raceEnded = true;
		// Sent to this object's own components. Nothing fails if none handles it.
		this.gameObject.SendMessage ("PauseAfterDeath", SendMessageOptions.DontRequireReceiver);
	}

    // fire rockets
	IEnumerator OnFireRocket(){
		// Three spawn points sit one unit ahead in local space, 0.5 apart sideways.
		pos1 = transform.TransformPoint (0.5f, 0, 1);
		pos2 = transform.TransformPoint (0f, 0, 1);
		pos3 = transform.TransformPoint (-0.5f, 0, 1);
		Instantiate (RocketPrefab, pos1, thisTransform.rotation );
		Instantiate (RocketPrefab, pos2, thisTransform.rotation );
		Instantiate (RocketPrefab, pos3, thisTransform.rotation );
		fireOn = false;
		yield return new WaitForSeconds(5);
		fireOn = true;
	}
	
	void OnCollisionEnter(Collision collision) {
		// The sound plays only after the start, but the camera shake and energy loss always
		// happen.
		if (gameStart) {
			audio.PlayOneShot (colpo, 1.0F);
		}
		GuiCamera.animation.Play ();
		dropEnergy();
		checkEnergy ();
	}

	void OnTriggerStay(Collider other) {

		if(other.tag == "energyFloor"){
			// refill energy
			Energy += (EnergyDrop * 8) * Time.deltaTime;
			if(Energy > 0.20f && !firstLap){
				barColor.Play(true);
				boostDeactivated = false;
			}
			EnergyField.SetActive(true);
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "turboArrow") {
				StartCoroutine(boostForArrow());
		}

	}

	void OnTriggerExit(Collider other) {
		if(other.tag == "energyFloor"){
			EnergyField.SetActive(false);
		}
	}

    // energy counters
	void dropEnergy() {
		if(!energyIsInfinite){
		Energy -= EnergyDrop;
		}
	}

	void checkEnergy() {
		// Disabling boost only happens during a running race.
		if (Energy < 0.20f && gameStart && !raceEnded) {
			boostDeactivated = true;
			barColor.Play(false);
		}
	}

	void FillEnergy() {
		// At 0.3 per second, energy goes from empty to full in about 3.3 seconds.
		Energy += 0.3f * Time.deltaTime;
	}

    //  controls with buttons
	void controls() {
		if (gameStart) {
			if(editor){
			turn = (Input.GetAxis ("Horizontal") * turnSpeed) * Time.deltaTime;
			if(!boostDeactivated && Input.GetKey("space") && boostReady){
				StartCoroutine(boost());
				}
			if (Input.GetKey (KeyCode.R) && fireOn) {
				StartCoroutine(OnFireRocket ());
			}
			if (Input.GetKeyDown (KeyCode.Z)) {
				// The old speed is kept so releasing Z restores it exactly.
				tempTurnSpeed = turnSpeed;
					turnSpeed = turnSpeed * sharpCornering;
			}
			if (Input.GetKeyUp (KeyCode.Z)) {
					turnSpeed = tempTurnSpeed;
			}
			}
			// axis controls
		if (mobile && accelerometerControls) {			
			turn = Input.acceleration.x * (AndroidTurnSpeed * accelerometerMultiplier) * Time.deltaTime;
			// Mathf.Sign returns 1 for zero, so a level device counts as a right tilt.
			if(Mathf.Sign(Input.acceleration.x) == 1){
				rightAccel = true;
				leftAccel = false;
			}
			if(Mathf.Sign(Input.acceleration.x) == -1){
				rightAccel = false;
				leftAccel = true;
			}
					
			}
			// Applied after both input branches, so on mobile it uses the turn left from the
			// previous TouchControls call.
			thisTransform.Rotate (0, turn, 0);
		}
	}

    // journey forces with buttons
    void applyForces (){
		if (gameStart) {
			if(editor){
			if (Input.GetKey ("up")) {
				thisRigidbody.AddRelativeForce (Vector3.forward * speed);
			}
			if (Input.GetKey ("down")) {
				thisRigidbody.AddRelativeForce (-Vector3.forward * speed);
			}			
			if (Input.GetKey ("left")) {
				// The side push is a force in proportion to the current speed, as with the touch buttons.
				thisRigidbody.AddRelativeForce (Vector3.left * (lateralForce * lateralForceMultiplier) ,ForceMode.Force);
			}
			if (Input.GetKey ("right")) {
				thisRigidbody.AddRelativeForce (Vector3.right * (lateralForce * lateralForceMultiplier), ForceMode.Force);
			}
			}
		}
	}

	void garbageCollectorRetarder(){
		// declaring a region in memory
		object[] mem = new object[1024]; 
		// Allocates 1024 arrays of 1024 bytes, about 1 MB in total.
		for(int i = 0; i < 1024; i++){ 
			mem [i] = new byte[1024]; 
		} 
		// make it available for garbage collection freeing memory
		mem = null;
	}

	void calculateEnginePitchSound (){
		// engine sound calculations
		pitch = lateralForce / audioClipSpeed;
		audio.pitch = Mathf.Clamp (pitch, 0.5f, 3f);	
	}

	//  controls with mobile touchscreen buttons
	void TouchControls() {
		if (mobile) {
			// Later checks overwrite turn, so brake buttons win over plain turns and right wins
			// over left.
			if (leftPressed) {
				turn = -AndroidTurnSpeed * Time.deltaTime;
			}
			if (leftBrakePressed) {
				turn = (-AndroidTurnSpeed - 20) * Time.deltaTime;
			}
			if (rightPressed) {
				turn = AndroidTurnSpeed * Time.deltaTime;
			}
			if (rightBrakePressed) {
				turn = (AndroidTurnSpeed + 20) * Time.deltaTime;
			}
			if (!leftPressed && !rightPressed && !leftBrakePressed && !rightBrakePressed) {
				turn = 0;
			}
			if(boostPressed && boostReady && !boostDeactivated){
				StartCoroutine(boost ());
			}
			
		}
	}

	// journey forces with mobile buttons
	void applyForcesWithTouch (){
		if (mobile) {
			// Mobile thrust is constant and needs no button.
			thisRigidbody.AddRelativeForce (Vector3.forward * speed);
			if (leftPressed) {				
				thisRigidbody.AddRelativeForce (Vector3.left * (lateralForce * androidLateralForceMultiplier), ForceMode.Force);
			}
			if (rightPressed) {
				thisRigidbody.AddRelativeForce (Vector3.right * lateralForce * androidLateralForceMultiplier, ForceMode.Force);
			}
			if (leftBrakePressed) {
				thisRigidbody.AddRelativeForce (Vector3.left * (lateralForce * androidLateralForceMultiplier), ForceMode.Force);
				// Braking adds a backward force of a quarter of speed on top of the side push.
				thisRigidbody.AddRelativeForce(-Vector3.forward * (speed * 0.25f), ForceMode.Force);
			}
			if (rightBrakePressed) {
				thisRigidbody.AddRelativeForce (Vector3.right * lateralForce * androidLateralForceMultiplier, ForceMode.Force);
				thisRigidbody.AddRelativeForce(-Vector3.forward * (speed * 0.25f), ForceMode.Force);
			}
		}
	}

	// journey forces with mobile axis
	void applyForcesWithAccelerometer (float accel){
		if (mobile) {
			// These flags latch the sign of the last tilt, so some side force stays while turn is
			// non-zero.
			if (leftAccel) {
				thisRigidbody.AddRelativeForce (Vector3.left * (lateralForce * accel), ForceMode.Force);
			}
			if (rightAccel) {
				thisRigidbody.AddRelativeForce (Vector3.right * (lateralForce * accel), ForceMode.Force);
			}
		}
	}

    // check platform
	void CheckPlatform(){
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
				editor = true;
			mobile = false;
		}
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			mobile = true;
			editor = false;
		}
	}

    // framerate controller
	void SetFramerate(int FPS){
			// Only 30 and 60 are recognised. Every case caps a frame's deltaTime at 0.04 seconds.
			switch (FPS) {
			case 30:
				Application.targetFrameRate = 30;
				Time.maximumDeltaTime = 0.04f;
				break;
			case 60:
				Application.targetFrameRate = 60;
				Time.maximumDeltaTime = 0.04f;		
				break;
			default:
				Application.targetFrameRate = 30;
				Time.maximumDeltaTime = 0.04f;		
				break;
			}
	}
	
}

/*
 * Runs the in-race HUD and the race's end-of-race bookkeeping. Awake freezes time, and each frame
 * Update copies the energy value to its slider, runs a countdown from level load that sets
 * ControlsOfShip.gameStart and onControls, and advances a lap clock that displayGui shows beside
 * position and countdown text. Nothing in the class calls StartCrono, ActivateGame, AddRaceModeLap
 * or AddTimeTrialModeLap, so other code drives laps through them. StartCrono records the lap just
 * timed into a slot picked by LapTimesCounter, which the lap methods raise, and tracks the fastest
 * lap. When lap passes lapRemaining, the race is totalled and scored, records are written to
 * PlayerPrefs under track-numbered keys, autopilot takes over and a finish message is sent.
 */
using UnityEngine;
using System.Collections;

public class GUIdataOnScreen : MonoBehaviour {

	/// <summary>
	/// When true, Update skips displayGui, so the position, clock and countdown labels stop
	/// refreshing while the clock values keep advancing.
	/// </summary>
	public bool deactivateGui;
	public UITweener barColor;
	/// <summary>
	/// Prize points added by CalculateScore; SaveData adds them to the stored TotalScore.
	/// </summary>
	int score;
	/// <summary>
	/// Stored TotalScore after SaveData runs; CheckPositionAtEnd prints it, so SaveData must come
	/// first.
	/// </summary>
	int savedScore;
	public UILabel guiTextLap;				// Text for the Lap numbers
	public UILabel guiTextCrono;			// timer
	public UILabel guiFastLap;
	public UILabel guiActualPos;			// Number of positions on race mode
	public UILabel guiTextCountDown;		// Number for start countdown
	public UILabel finishGuiTextLap1;		// Lap Times at finish race mode
	public UILabel timeTrialGuiTextLap1;
	/// <summary>
	/// Seconds of the first lap, filled by SaveLapTimes and summed with Lap2 and Lap3 in
	/// CalculateTotalTime; an unrecorded lap stays 0.
	/// </summary>
	float Lap1;
	public UILabel finishGuiTextLap2;
	public UILabel timeTrialGuiTextLap2;
	float Lap2;
	public UILabel finishGuiTextLap3;
	public UILabel timeTrialGuiTextLap3;
	float Lap3;
	public UILabel timeTrialGuiTextTotalTime;		// Total Time at finish time trial mode
	float totalTime;
	float tempTotalTime;
	/// <summary>
	/// Raised by each lap method; SaveLapTimes uses its value to choose lap slot 1, 2 or 3, and any
	/// other value stores nothing.
	/// </summary>
	int LapTimesCounter;
	int tempLapTimeMin;
	int tempLapTimeSec;
	int tempLapTimeFraction;
	public UILabel finishGuiPositioning;		// Numbers of prizes n what position
	public UILabel creditsEarned;
	public UILabel totalCredits;
	public AudioSource Congratulations; //It plays audio congrats if the player arrived 1st
	public UISlider EnergyMeter;

	bool startCrono;
	public int lap;
	/// <summary>
	/// Laps in a race; lap is clamped to this and going past it ends the race.
	/// </summary>
	public int lapRemaining = 3;
	public bool endLap;

	int cronoMin;	//Tools to catch time min, sec and fraction
	int cronoSec;
	int cronoFraction;
	int fastLapMin;
	int fastLapSec;
	int fastLapFraction;
	/// <summary>
	/// Seconds from level load until the countdown reaches zero.
	/// </summary>
	int countDownTime;
	int timeLeft;
	/// <summary>
	/// Time.time at the last restartCrono; elapsedTime is measured from it.
	/// </summary>
	float startTime;
	float fastestLap;
	float elapsedTime; // difference of crono between time start and actualTime
	float prevLap;
	/// <summary>
	/// Counts StartCrono calls: the first only starts the clock, the second takes the first full
	/// lap as fastest, later ones compare against it.
	/// </summary>
	int startBestLap;

	GameObject temp;

	void Awake ()
	{
		// Pause time at start continue again after countdown
		Time.timeScale = 0;

		// Find and call reference of textcountdown
		temp = GameObject.Find ("Label CountDown");
		// If the label is not found, the inspector value stays and displayGui returns early while
		// it is null.
		if (temp != null) {
			guiTextCountDown = temp.GetComponent<UILabel>();
		} else {
			Debug.Log ("Missing Countdown Text!");
		}
	}

	// Use this for initialization
	void Start () 
	{		
		// Initialize of tools for countdown timer and crono
		countDownTime = 6;
		// Starts equal to countDownTime so the label shows the full count before doCountdown first
		// runs.
		timeLeft = countDownTime;
		LapTimesCounter = 0; // bool of lap times

		// Assemble of tools for on screen data
		guiBostReady.SetActive(false);
	}

	// Update is called once per frame
	void Update () 
	{
		//Energy Meter on screen
		EnergyMeter.sliderValue = ControlsOfShip.Energy;


		// data active of guiUITool
		if (!deactivateGui) {
			displayGui ();
		}

		// bool for start GUI countdown
		if(!ControlsOfShip.gameStart && !ControlsOfShip.raceEnded) {
			// Runs only before the start and before the race ends, so the countdown never restarts
			// after raceEnded is set.
			doCountdown();
		} 

		// Crono Timer
		if (!ControlsOfShip.Autopilot && startCrono) {
			// Stops updating once autopilot is on at the finish, so the shown time freezes at its
			// last value.
			elapsedTime = Time.time - startTime;
			cronoMin = Mathf.FloorToInt(elapsedTime / 60);
			cronoSec = Mathf.FloorToInt(elapsedTime % 60);
			// Example: elapsedTime 75.37 gives cronoMin 1, cronoSec 15 and cronoFraction
			// floor(753.7 % 10) = 3, the tenths digit, shown as 01'15''03.
			cronoFraction = Mathf.FloorToInt (elapsedTime * 10 % 10);
		} 
	}


	//  Global functions for GUI display			################################################################################
	void ActivateGame () {
		// Undoes the freeze from Awake and signals HoverAndJumpingBehaviour through its static
		// flag.
		Time.timeScale = 1;
		HoverAndJumpingBehaviour.activateGame = true;
	}
	// ######## on Screen GUI	 ################ on Screen GUI	####################### on Screen GUI	 ############# on Screen GUI	############################
	void displayGui () {
		// Actualize of position in race mode
		if (GameStats.RaceModeSelected == 0) {
			// Only in race mode 0; the position is padded to two digits, so 3 shows as 03.
			guiActualPos.text = "" + CalculateOfPositionsWithColliders.positioning.ToString("00");
		}

		// Actualize crono
		guiTextCrono.text = string.Format("{0:00}'{1:00}''{2:00}",cronoMin,cronoSec,cronoFraction);

		// Countdown display
		if (guiTextCountDown != null) {
			
			if (timeLeft > 0) {
				// Shows whole seconds left, e.g. 4, while the count is above zero.
				guiTextCountDown.text = ""+timeLeft.ToString("0");
			} 

			if (timeLeft < 1) {
				// Once gameStart is set doCountdown stops running, so timeLeft stays at 0 and
				// "GO!!" remains on the label.
				guiTextCountDown.text = "GO!!";
			}


		} else {
			return; // to not display null GameObject
		}
	}

	// Enable and restart clock
	void StartCrono () {
		startCrono = true; // start crono bool

		// Before the start nothing is recorded; afterwards SaveLapTimes stores elapsedTime as last
		// computed by Update, the lap just ended.
		if (ControlsOfShip.gameStart) {
			SaveLapTimes ();
		}

		// Counter how many times this function is called
		startBestLap++;

		// if more than 1 call, countdown best lap
		if (startBestLap == 2) {
			// Second call: the whole lap since the first call becomes the fastest, e.g. 62.4 s
			// gives 01'02''04.
			fastestLap = elapsedTime;

			fastLapMin = Mathf.FloorToInt(fastestLap / 60);
			fastLapSec = Mathf.FloorToInt(fastestLap % 60);
			fastLapFraction = Mathf.FloorToInt (fastestLap * 10 % 10);
		}

		// Actualize of best lap time
		if (startBestLap > 2) {
			prevLap = elapsedTime;

			// Only a strictly shorter lap replaces the record; a tie keeps the older one.
			if (prevLap < fastestLap) {
				fastestLap = prevLap;

				fastLapMin = Mathf.FloorToInt(fastestLap / 60);
				fastLapSec = Mathf.FloorToInt(fastestLap % 60);
				fastLapFraction = Mathf.FloorToInt (fastestLap * 10 % 10);
			}
		}
		// Refreshed on every call, so it shows 00'00''00 until the second call sets a time.
		guiFastLap.text = string.Format("{0:00}'{1:00}''{2:00}",fastLapMin,fastLapSec,fastLapFraction);
		restartCrono ();
	}	
	

	// Avoid bugging crono
	void restartCrono () {
		// elapsedTime starts again from 0 at the next Update.
		startTime = Time.time;

	}

	// ###################BEGIN GUI BOOST ######################################## GUI BOOST #############################################
	public GameObject guiBostReady;
	/// <summary>
	/// Shows the boost label for two seconds; WaitForSeconds counts scaled time, so a changed
	/// timeScale stretches or shortens it.
	/// </summary>
	IEnumerator SwitchBoostLabel () {
		guiBostReady.SetActive(true);
		yield return new WaitForSeconds (2f);
		guiBostReady.SetActive(false);
	}

	// ######### Race Mode Laps ################### Race Mode Laps ####################### Race Mode Laps ######################## Race Mode Laps ##################################
	void AddRaceModeLap () {
		// when finished lap, add one point
		lap++;

		// On reaching 2 the boost is unlocked: firstLap and boostDeactivated are cleared, the bar
		// tween plays forward and the label is shown.
		if (lap == 2) {
			barColor.Play(true);
		    ControlsOfShip.firstLap = false;
			ControlsOfShip.boostDeactivated = false;
			// show up guiLabel boost ready for two seconds (Player information)
			StartCoroutine(SwitchBoostLabel());
		}

		// Active this to bool for Lap Times
		LapTimesCounter++;

		// Finish: the order matters, since SaveData uses tempTotalTime from CalculateTotalTime and
		// score from CalculateScore, CheckPositionAtEnd prints savedScore set by SaveData, and
		// nextRaceTrack is raised only after the records are saved under the finished track.
		if (lap > lapRemaining) {
			// Clamps so the display reads 3 / 3 rather than 4 / 3 with three laps.
			lap = lapRemaining;

			CalculateTotalTime (); // Get total time of race and save it!

			CalculateScore (CalculateOfPositionsWithColliders.positioning); // Get score of prizes
			SaveData (GameStats.nextRaceTrack, fastLapMin, fastLapSec, fastLapFraction, tempTotalTime); // Save data of laps and track

			ControlsOfShip.Autopilot = true; // Autopilot activated
	
			ControlsOfShip.onControls = false;

			// When player didn't finish race and receiving a function
			if (ControlsOfShip.gameStart) {
				// gameStart is only cleared further down, so this runs unless it was already false
				// before this call.
				CheckPositionAtEnd (CalculateOfPositionsWithColliders.positioning);
			}
			// RequireReceiver makes Unity log an error if nothing on this GameObject handles
			// FinishRace.
			gameObject.SendMessage ("FinishRace", SendMessageOptions.RequireReceiver);
			GameStats.nextRaceTrack++; // Unlock next Track
			ControlsOfShip.gameStart = false;
			ControlsOfShip.raceEnded = true;
		}
					
		// Race lap display gui
		if (lap < 0) {
			// A negative counter is displayed as 0.
			guiTextLap.text = "0 / " + lapRemaining.ToString("0");
		}
		if (lap >= 0) {
			guiTextLap.text = "" + lap.ToString("0") + " / " + lapRemaining.ToString("0");}

	} // end function add lap
	

	// ######### function for addLap TimeTrial mode ########## TimeTrial ########################## TimeTrial Mode #####################################
	void AddTimeTrialModeLap () {
		// when finished lap, add one point
		lap++;
		
		if (lap == 2) {
			barColor.Play(true);
			ControlsOfShip.firstLap = false; 
			// show up guiLabel boost ready for two seconds (Player information)
			ControlsOfShip.boostDeactivated = false;
			StartCoroutine(SwitchBoostLabel());
		}

		// Active this to bool for Lap Times
		LapTimesCounter++;

		// Time trial finish: unlike race mode there is no scoring, no position text and
		// nextRaceTrack is not raised, and FinishTimeTrial is sent before the total is computed.
		if (lap > lapRemaining) {
			lap = lapRemaining;

			ControlsOfShip.Autopilot = true; // Autopilot activated
			
			ControlsOfShip.onControls = false;
			gameObject.SendMessage ("FinishTimeTrial", SendMessageOptions.RequireReceiver);
	
			CalculateTotalTime (); // Get total time of race
				
			SaveData (GameStats.nextRaceTrack, fastLapMin, fastLapSec, fastLapFraction, tempTotalTime); // Save data of laps and track
			ControlsOfShip.gameStart = false;
			ControlsOfShip.raceEnded = true;
		}
						
		// Race lap display gui
		if (lap < 0) {
			guiTextLap.text = "Lap 0/" + lapRemaining.ToString("0");
		}
		if (lap >= 0) {
			guiTextLap.text = "Lap " + lap.ToString("0")  + "/" + lapRemaining.ToString("0");
		}
		
	} // end function add lap		



	// Player Information
	void doCountdown () {
		// Example: 2.3 s after load gives floor(3.7) = 3; at 5.4 s it gives 0; from 6 s on it is
		// negative.
		timeLeft = Mathf.FloorToInt (countDownTime - Time.timeSinceLevelLoad);

		// Equality means the start flags are set only on frames falling between 5 and 6 seconds
		// after load.
		if (timeLeft == 0) {
			ControlsOfShip.gameStart = true;
			ControlsOfShip.onControls = true;
		}
	} // end countdown function

	void CalculateTotalTime () {
		// Sums the three lap slots, e.g. 60.2 + 58.9 + 59.5 = 178.6 shown as 02'58''06.
		totalTime = Lap1+Lap2+Lap3;
		tempTotalTime = totalTime;
		tempLapTimeMin = Mathf.FloorToInt(totalTime / 60);
		tempLapTimeSec = Mathf.FloorToInt(totalTime % 60);
		tempLapTimeFraction = Mathf.FloorToInt (totalTime * 10 % 10);
		// Appends the time to whatever text the label already holds.
		timeTrialGuiTextTotalTime.text += string.Format("{0:00}'{1:00}''{2:00}",tempLapTimeMin,tempLapTimeSec,tempLapTimeFraction);
	}

	void SaveLapTimes () {

		// Each case stores the lap and appends the same formatted time to both the race-finish and
		// the time-trial label for that lap.
		switch (LapTimesCounter) {
		case 1:
			Lap1 = elapsedTime;
			
			tempLapTimeMin = Mathf.FloorToInt(Lap1 / 60);
			tempLapTimeSec = Mathf.FloorToInt(Lap1 % 60);
			tempLapTimeFraction = Mathf.FloorToInt (Lap1 * 10 % 10);
			
			finishGuiTextLap1.text += string.Format("{0:00}'{1:00}''{2:00}",tempLapTimeMin,tempLapTimeSec,tempLapTimeFraction);
			timeTrialGuiTextLap1.text += string.Format("{0:00}'{1:00}''{2:00}",tempLapTimeMin,tempLapTimeSec,tempLapTimeFraction);
			break;
		case 2:
			Lap2 = elapsedTime;
			
			tempLapTimeMin = Mathf.FloorToInt(Lap2 / 60);
			tempLapTimeSec = Mathf.FloorToInt(Lap2 % 60);
			tempLapTimeFraction = Mathf.FloorToInt (Lap2 * 10 % 10);
			
			finishGuiTextLap2.text += string.Format("{0:00}'{1:00}''{2:00}",tempLapTimeMin,tempLapTimeSec,tempLapTimeFraction);
			timeTrialGuiTextLap2.text += string.Format("{0:00}'{1:00}''{2:00}",tempLapTimeMin,tempLapTimeSec,tempLapTimeFraction);
			break;
		case 3:
			Lap3 = elapsedTime;
			
			tempLapTimeMin = Mathf.FloorToInt(Lap3 / 60);
			tempLapTimeSec = Mathf.FloorToInt(Lap3 % 60);
			tempLapTimeFraction = Mathf.FloorToInt (Lap3 * 10 % 10);
			
			finishGuiTextLap3.text += string.Format("{0:00}'{1:00}''{2:00}",tempLapTimeMin,tempLapTimeSec,tempLapTimeFraction);
			timeTrialGuiTextLap3.text += string.Format("{0:00}'{1:00}''{2:00}",tempLapTimeMin,tempLapTimeSec,tempLapTimeFraction);
			break;
		}

	}
	
	void CheckPositionAtEnd (int pos) {
		// Credit amounts shown for places 1 to 3 match those CalculateScore adds; 0 means the race
		// was not finished, and the congratulation sound plays only for first place.
		switch (pos) {
		case 0: // Not Race finished
			finishGuiPositioning.text = "Too bad, you lose!!";
			break;
		case 1:
			finishGuiPositioning.text = "You arrived 1st!! Congratulation!";
			creditsEarned.text += "1000";
			totalCredits.text += savedScore.ToString();
			Congratulations.Play();
			break;
		case 2:
			finishGuiPositioning.text = "You arrived 2nd!! Congratulation!";
			creditsEarned.text += "500";
			totalCredits.text += savedScore.ToString();
			break;
		case 3:
			finishGuiPositioning.text = "You arrived 3rd!! Congratulation!";
			creditsEarned.text += "250";
			totalCredits.text += savedScore.ToString();
			break;
		default:
			finishGuiPositioning.text = "Too bad, you lose!! Better Luck next Time!!";
			creditsEarned.text += "0";
			totalCredits.text += savedScore.ToString();
			break;
		}

	}
	
	/// <summary>
	/// Places other than 1, 2 or 3 add nothing.
	/// </summary>
	void CalculateScore (int pos) {
		switch (pos) {
		case 1:
			score = score + 1000;
			break;
		case 2:
			score = score + 500;
			break;
		case 3:
			score = score + 250;
			break;
		}
	}
	
	/// <summary>
	/// For tracks 1 to 17, writes the best-lap parts, fastestLap and the total under keys ending in
	/// the track number; in race mode a first place sets the following track's IsActive flag; each
	/// case adds score to TotalScore. Any other track number writes nothing.
	/// </summary>
	void SaveData (int track, int lapMin, int lapSec, int lapFraction,  float total) {
		switch (track) {
		case 1:
			PlayerPrefs.SetInt("LapMinTrack1",lapMin);
			PlayerPrefs.SetInt("LapSecTrack1",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack1",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack1",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack1",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track2IsActive", 1);
			}
			// PlayerPrefs.GetInt returns 0 for a missing key, so the first save starts from 0;
			// e.g. stored 1500 plus score 500 is saved as 2000.
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 2:
			PlayerPrefs.SetInt("LapMinTrack2",lapMin);
			PlayerPrefs.SetInt("LapSecTrack2",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack2",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack2",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack2",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track3IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			// Set only when finishing track 2.
			PlayerPrefs.SetInt("RateButtonActive", 1);
			break;
		case 3:
			PlayerPrefs.SetInt("LapMinTrack3",lapMin);
			PlayerPrefs.SetInt("LapSecTrack3",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack3",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack3",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack3",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track4IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 4:
			PlayerPrefs.SetInt("LapMinTrack4",lapMin);
			PlayerPrefs.SetInt("LapSecTrack4",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack4",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack4",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack4",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track5IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 5:
			PlayerPrefs.SetInt("LapMinTrack5",lapMin);
			PlayerPrefs.SetInt("LapSecTrack5",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack5",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack5",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack5",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track6IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 6:
			PlayerPrefs.SetInt("LapMinTrack6",lapMin);
			PlayerPrefs.SetInt("LapSecTrack6",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack6",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack6",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack6",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track7IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 7:
			PlayerPrefs.SetInt("LapMinTrack7",lapMin);
			PlayerPrefs.SetInt("LapSecTrack7",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack7",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack7",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack7",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track8IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 8:
			PlayerPrefs.SetInt("LapMinTrack8",lapMin);
			PlayerPrefs.SetInt("LapSecTrack8",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack8",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack8",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack8",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track9IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 9:
			PlayerPrefs.SetInt("LapMinTrack9",lapMin);
			PlayerPrefs.SetInt("LapSecTrack9",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack9",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack9",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack9",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track10IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 10:
			PlayerPrefs.SetInt("LapMinTrack10",lapMin);
			PlayerPrefs.SetInt("LapSecTrack10",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack10",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack10",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack10",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track11IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 11:
			PlayerPrefs.SetInt("LapMinTrack11",lapMin);
			PlayerPrefs.SetInt("LapSecTrack11",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack11",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack11",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack11",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track12IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 12:
			PlayerPrefs.SetInt("LapMinTrack12",lapMin);
			PlayerPrefs.SetInt("LapSecTrack12",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack12",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack12",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack12",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track13IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 13:
			PlayerPrefs.SetInt("LapMinTrack13",lapMin);
			PlayerPrefs.SetInt("LapSecTrack13",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack13",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack13",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack13",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track14IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 14:
			PlayerPrefs.SetInt("LapMinTrack14",lapMin);
			PlayerPrefs.SetInt("LapSecTrack14",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack14",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack14",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack14",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track15IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 15:
			PlayerPrefs.SetInt("LapMinTrack15",lapMin);
			PlayerPrefs.SetInt("LapSecTrack15",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack15",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack15",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack15",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track16IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 16:
			PlayerPrefs.SetInt("LapMinTrack16",lapMin);
			PlayerPrefs.SetInt("LapSecTrack16",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack16",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack16",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack16",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track17IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		case 17:
			PlayerPrefs.SetInt("LapMinTrack17",lapMin);
			PlayerPrefs.SetInt("LapSecTrack17",lapSec);
			PlayerPrefs.SetInt("LapFractionTrack17",lapFraction);
			PlayerPrefs.SetFloat("BestLapTrack17",fastestLap);
			PlayerPrefs.SetFloat("TotalTimeTrack17",total);
			if (GameStats.RaceModeSelected == 0 && CalculateOfPositionsWithColliders.positioning == 1) {
				PlayerPrefs.SetInt("Track17IsActive", 1);
			}
			savedScore = PlayerPrefs.GetInt("TotalScore");
			savedScore += score;
			PlayerPrefs.SetInt("TotalScore", savedScore);
			break;
		default:
			break;
		}
		
	}
}

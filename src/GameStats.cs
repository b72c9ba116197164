/*
 * Keeps menu choices in static fields that other scripts read after a scene change, and
 * DontDestroyOnLoad keeps the object alive across loads. Handlers set the input mode, ship index,
 * race mode and track. The 17 track handlers map a track number kept in nextRaceTrack onto a scene
 * index selectedTrack from 1 to 8, with reverse or twisty marking variants of a reused scene.
 * LoadLevel loads the selectedTrack scene asynchronously while filling loadBar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class GameStats : MonoBehaviour {

	public bool activeDebugInformation;
	public UISlider loadBar;

	public static bool accelerometerControls;
	/// <summary>
	/// Touch control is the default until OnSelectionChange picks tilt.
	/// </summary>
	public static bool touchInputControls = true;

	public static int selectedTrack; // To choose correct Track and hud
	public static int nextRaceTrack; // to choose the next Race Track to be played
	public static int shipSelected;
	/// <summary>
	/// Equals the number of Track handlers, Track1 to Track17.
	/// </summary>
	public static int maxNumberOfTracks = 17;
	/// <summary>
	/// 0 race, 1 practice, 2 time trial, 3 death race, set by the handlers below; GUIdataOnScreen
	/// checks for 0.
	/// </summary>
	public static int RaceModeSelected;

	// Test Track bool v0.16
	public static bool reverse;
	/// <summary>
	/// Set to 1, 2 or 3 by Track1, Track9 and Track17, all loading scene 1; those handlers leave
	/// reverse as it was.
	/// </summary>
	public static int twisty;

	public static bool showFPS;	// v0.09

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	void OnSelectionChange (string selectedItemName) {
		// Only "Touch" and "Tilt" change anything, and each turns the other mode off.
		switch (selectedItemName) {
		case "Touch":
			touchInputControls = true;
			accelerometerControls = false;
			break;
		case "Tilt":
			touchInputControls = false;
			accelerometerControls = true;
			break;
		}
	}

	#region ChoosingShip
	// Choosing ship 
	void Ship1() {
		shipSelected = 0;
	}
	void Ship2() {
		shipSelected = 1;
	}
	void Ship3() {
		shipSelected = 2;
	}
	void Ship4() {
		shipSelected = 3;
	}
	void Ship5() {
		shipSelected = 4;
	}
	void Ship6() {
		shipSelected = 5;
	}
	#endregion

	#region ChoosingTrack
	// Choosing track
	void Track1() {
		selectedTrack = 1;
		nextRaceTrack = 1;
		twisty = 1;
	}
	void Track2() {
		selectedTrack = 2;
		nextRaceTrack = 2;
		reverse = false;
	}
	void Track3() {
		selectedTrack = 3;
		nextRaceTrack = 3;
		reverse = false;
	}
	void Track4() {
		selectedTrack = 4;
		nextRaceTrack = 4;
		reverse = false;
	}
	void Track5() {
		selectedTrack = 5;
		nextRaceTrack = 5;
		reverse = false;
	}
	void Track6() {
		selectedTrack = 6;
		nextRaceTrack = 6;
		reverse = false;
	}
	void Track7() {
		selectedTrack = 7;
		nextRaceTrack = 7;
		reverse = false;
	}
	void Track8() {
		selectedTrack = 8;
		nextRaceTrack = 8;
		reverse = false;
	}
	void Track9() {
		// Reuses scene 1 with twisty 2 while nextRaceTrack keeps records under 9.
		selectedTrack = 1;
		nextRaceTrack = 9;
		twisty = 2;
	}
	void Track10() {
		// Track10 to Track16 reuse scenes 2 to 8 with reverse set.
		selectedTrack = 2;
		nextRaceTrack = 10;
		reverse = true;
	}
	void Track11() {
		selectedTrack = 3;
		nextRaceTrack = 11;
		reverse = true;
	}
	void Track12() {
		selectedTrack = 4;
		nextRaceTrack = 12;
		reverse = true;
	}
	void Track13() {
		selectedTrack = 5;
		nextRaceTrack = 13;
		reverse = true;
	}
	void Track14() {
		selectedTrack = 6;
		nextRaceTrack = 14;
		reverse = true;
	}
	void Track15() {
		selectedTrack = 7;
		nextRaceTrack = 15;
		reverse = true;
	}
	void Track16() {
		selectedTrack = 8;
		nextRaceTrack = 16;
		reverse = true;
	}
	void Track17() {
		selectedTrack = 1;
		nextRaceTrack = 17;
		twisty = 3;
	}
	#endregion

	#region SwitchRaceMode
	// Race Modes
	void RaceModeOn () { 
		RaceModeSelected = 0; // RACE MODE
	}
	void PracticeModeOn () {
		RaceModeSelected = 1; // Practice MODE
	}
	void TimeTrialModeOn () {
		RaceModeSelected = 2; // TimeTrial MODE
	}
	void DeathRaceModeOn () {
		RaceModeSelected = 3; // DEATH RACE MODE
	}
	#endregion

	// Prepare To load level By  Concaultenat
	static Dictionary<string, int> track;
	float prog;

	public void LoadLevel () {
		StartCoroutine(LoadLevelWithProgress(selectedTrack));
	}

	IEnumerator LoadLevelWithProgress(int levelToLoad) {
		AsyncOperation async = Application.LoadLevelAsync(levelToLoad);
		
		while (!async.isDone) {
			// progress is scaled to 0–100 and back, so the slider receives 0–1; the loop yields
			// once per frame until loading is done.
			prog = async.progress*100;
			loadBar.sliderValue = prog/100;
			yield return 0;
		}
	}

	void DestroyGamestat () {
		// Removes the persistent object; the static fields keep their values since they belong to
		// the class.
		Destroy(gameObject);
	}

}

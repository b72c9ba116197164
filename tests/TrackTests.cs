/*
 * Covers level loading from the menu, the race countdown, the pause and options windows, restart
 * and quit, the finish window's Next choice, and scenery behaviours. The menu's GameState object
 * carries the chosen track into the race level. Loading needs a short wait before
 * Application.loadedLevel changes.
 */
using UnityEngine;
using Xunit;

public class TrackTests : GameTest
{
	[Fact]
	public void GoLoadsTheChosenTrackWithItsLayout()
	{
		Start();
		// Go hides the Back button and shows the loading bar before the level changes.
		Run("send GameState Track10", "press Go");
		Assert.False(Find("Back").activeSelf);
		Assert.True(Find("LoadingBar").activeSelf);
		Run("wait 0.1");
		// Track10 loads level 2 with the reverse layout, while Track9 below loads level 1 with the
		// second twisty layout run forward.
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Find("TrackReverse").activeSelf);
		Assert.False(Find("TrackForward").activeSelf);
		// GameState survives the level change.
		Assert.NotNull(GameObject.Find("GameState"));

		Start();
		Run("send GameState Track9", "press Go", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal((false, true, true, false), (Find("Twisty1").activeSelf, Find("Twisty2").activeSelf,
			Find("Twisty2Fwd").activeSelf, Find("Twisty2Rev").activeSelf));
	}

	[Fact]
	public void GameStatsLoadLevelMovesTheProgressBar()
	{
		Start();
		Run("send GameState Track4", "send GameState LoadLevel", "wait 0.04");
		// After 0.04 seconds loading is part way done and the menu is still level 0. Another 0.1
		// seconds brings track 4 up as level 4.
		Assert.InRange(Get<UISlider>("LoadingBar").sliderValue, 0.3f, 0.9f);
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.1");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void CountdownRunsFiveToOneThenGoStartsTheRace()
	{
		GameStats.showFPS = true;
		Race(2);
		Run("wait 0.5");
		// The count shows 5 half a second in, 1 four seconds later and GO after one more second,
		// when the controls open.
		Assert.Equal("5", Text("Label CountDown"));
		Assert.False(ControlsOfShip.gameStart);
		Run("wait 4");
		Assert.Equal("1", Text("Label CountDown"));
		Run("wait 1");
		Assert.Equal("GO!!", Text("Label CountDown"));
		Assert.True(ControlsOfShip.gameStart && ControlsOfShip.onControls);
		Assert.Equal(ControlsOfShip.Energy, Get<UISlider>("EnergyMeter").sliderValue);
		Assert.Equal("60 FPS", Text("FPSLabel"));
		// With showFPS off, the next race hides the FPS label and disables its component on the
		// player.
		GameStats.showFPS = false;
		Race(2);
		Assert.False(Find("FPSLabel").activeSelf);
		Assert.False(Find("Player").GetComponent<FPS_for_NGUI>().enabled);
	}

	[Fact]
	public void PauseMenuOpensOptionsAndResumes()
	{
		Race(2);
		Run("key escape", "wait 0.1", "unkey escape");
		Assert.True(Get<UITweener>("PauseWindow").shown);
		// Pausing stops time by setting the time scale to 0.
		Assert.Equal(0, Time.timeScale);
		// Pressing escape while the options are open closes the pause window but leaves the
		// options shown.
		Run("send Player OptionPauseMenu", "send Player OnValueChangeMusic 0.2", "key escape", "wait 0.1", "unkey escape");
		Assert.False(Get<UITweener>("PauseWindow").shown);
		Assert.True(Get<UITweener>("OptionWindow").shown);
		Assert.Equal(0.2f, Find("MainCamera").audio.volume);
		Run("send Player BackFromOption", "send Player cancelMenu");
		Assert.False(Get<UITweener>("PauseWindow").shown || Get<UITweener>("OptionWindow").shown);
		Assert.Equal(1, Time.timeScale);
		Race(2);
		// The music level chosen in the pause options carries over into the next race's slider.
		Assert.Equal(0.2f, Get<UISlider>("PauseMusicSlider").sliderValue);
	}

	[Fact]
	public void RestartReloadsTheTrackAndQuitReturnsToTheMenuWithOneGameState()
	{
		Race(3);
		Run("move Player 0 1.5 0", "send Player Reset", "wait 0.1");
		// Reset puts the player back at the start, at x -12.
		Assert.Equal(-12, Find("Player").transform.position.x);
		Run("send Player loadStartMenu", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		// Returning to the menu leaves exactly one GameState, so the one carried from the menu is
		// not duplicated.
		Assert.Single(Engine.Objects, o => o.name == "GameState");
	}

	[Fact]
	public void NextAfterAWinLoadsTheNextTrackOrThanksAfterTheLast()
	{
		Race(2);
		// Next after a win with next track 11 loads level 3 in reverse. With 18, past the last
		// track, it shows the thanks window instead. A non-win keeps the finish window up.
		GameStats.nextRaceTrack = 11;
		CalculateOfPositionsWithColliders.positioning = 1;
		Run("send Player FinishRace", "send Player Next", "wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(GameStats.reverse);

		Race(2);
		GameStats.nextRaceTrack = 18;
		CalculateOfPositionsWithColliders.positioning = 1;
		Run("send Player FinishRace", "send Player Next");
		Assert.True(Get<UITweener>("ThanksWindow").shown);
		Assert.False(Get<UITweener>("FinishWindow").shown);

		Race(2);
		CalculateOfPositionsWithColliders.positioning = 2;
		Run("send Player FinishRace", "send Player Next", "wait 0.1");
		Assert.True(Get<UITweener>("FinishWindow").shown);
	}

	[Fact]
	public void BillboardFacesAwayFromTheCameraAndObjectsRotate()
	{
		Race(2);
		float turned = Find("RotatingObject").transform.eulerAngles.y;
		Run("wait 1");
		Vector3 camera = Find("MainCamera").transform.forward, billboard = Find("Billboard").transform.forward;
		// A dot product near -1 means the billboard faces directly away from the camera's view
		// direction.
		Assert.InRange(Vector3.Dot(camera, billboard), -1.001f, -0.999f);
		Assert.InRange(Find("RotatingObject").transform.eulerAngles.y - turned, 19f, 21f);
	}
}

/*
 * Exercises the main menu through GameTest helpers. Each test starts the menu, drives it with
 * scripted Run commands such as send, press, down, move and wait, and then checks PlayerPrefs
 * keys, GameStats fields and the state of named objects. Preferences written before Start act as
 * data saved by an earlier session. Several tests call Start twice to check that what the first
 * session saved is read back.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstStartShowsFullVolumeLanguagePanelPricesAndTheAdvertDay()
	{
		Start();
		string shown = Run("show");
		Assert.Contains("MusicSlider: 1.00", shown);
		Assert.Contains("SoundFxSlider: 1.00", shown);
		Assert.Contains("LanguageTitle", shown);
		Assert.Contains("Ship6Price: 12000", shown);
		Assert.False(Find("RateButton").activeSelf);
		Assert.True(Find("MenuShip1Lock").activeSelf);
		Assert.False(Find("MenuTrack1Lock").activeSelf);
		Assert.True(Find("MenuTrack2Lock").activeSelf);
		// The advert flag follows the day of the month: on day 14 it is 1, and on day 15 it is 0.
		Assert.Equal(DateTime.Now.Day % 2 == 0 ? 1 : 0, PlayerPrefs.GetInt("Advert"));
	}

	[Fact]
	public void SavedSettingsOwnedShipsAndUnlockedTracksComeBack()
	{
		// These keys are set before Start, so the menu reads them as saved values while it starts
		// up.
		PlayerPrefs.SetFloat("MusicLevel", 0.3f);
		PlayerPrefs.SetFloat("SoundFxLevel", 0.4f);
		PlayerPrefs.SetInt("LanguagePanelActive", 1);
		PlayerPrefs.SetString("Language", "Italiano");
		PlayerPrefs.SetInt("RateButtonActive", 1);
		PlayerPrefs.SetInt("Ship2Buyed", 1);
		PlayerPrefs.SetInt("Track3IsActive", 1);
		Start();
		Assert.Equal(0.3f, Get<UISlider>("MusicSlider").sliderValue);
		Assert.Equal(0.4f, Get<UISlider>("SoundFxSlider").sliderValue);
		Assert.False(Find("LanguagePanel").activeSelf);
		Assert.Equal("Italiano", Localization.instance.startingLanguage);
		Assert.True(Find("RateButton").activeSelf);
		Assert.False(Find("MenuShip2Lock").activeSelf);
		Assert.True(Find("MenuShip3Lock").activeSelf);
		Assert.False(Find("MenuTrack3Lock").activeSelf);
		Assert.True(Find("MenuTrack4Lock").activeSelf);
	}

	[Fact]
	public void DebugAllTracksSwitchOverwritesEveryTrackFlag()
	{
		// The menu level is loaded directly rather than through Start, so the debug flags can be
		// set on the component before the first frame. That frame then writes every track flag,
		// which is checked here on track 17.
		Engine.Reset();
		Scenes.Register();
		Engine.LoadLevel(0);
		SaveMenuPreferences menu = Get<SaveMenuPreferences>("Menu");
		menu.debug = true;
		menu.AllTracksActive = true;
		Engine.Frame(1 / 60f);
		Assert.Equal(1, PlayerPrefs.GetInt("Track17IsActive"));
		Assert.False(Find("MenuTrack17Lock").activeSelf);
	}

	[Fact]
	public void BuyingAShipPaysOnlyWithEnoughCredits()
	{
		PlayerPrefs.SetInt("TotalScore", 3000);
		Start();
		// With 3000 credits, buying ship 2 leaves 500, so that ship costs 2500 and its lock
		// disappears.
		Run("send Menu BuyShip 2");
		Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ship2Buyed"));
		Assert.False(Find("MenuShip2Lock").activeSelf);

		// 2000 credits are not enough for ship 3, so the score, the bought flag and the lock all
		// stay as they were.
		PlayerPrefs.SetInt("TotalScore", 2000);
		Run("send Menu BuyShip 3");
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("Ship3Buyed"));
		Assert.True(Find("MenuShip3Lock").activeSelf);
	}

	[Fact]
	public void OptionsSaveFpsVolumesAndControls()
	{
		Start();
		// The last command targets GameState rather than Menu, so the control choice is handled by
		// a different object from the FPS and volume settings.
		Run("send Menu OnSelectionChange 30FPS", "send Menu OnValueChangeMusic 0.5", "send Menu OnValueChangeSoundFX 0.25",
			"send GameState OnSelectionChange Tilt");
		Assert.Equal(30, PlayerPrefs.GetInt("FPS"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicLevel"));
		// The music level is applied to the menu camera's audio source as well as being saved.
		Assert.Equal(0.5f, Find("MenuCamera").audio.volume);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("SoundFxLevel"));
		Assert.True(GameStats.accelerometerControls);
		Assert.False(GameStats.touchInputControls);
		// An unknown FPS option such as Other leaves the saved value of 30 untouched.
		Run("send GameState OnSelectionChange Touch", "send Menu OnSelectionChange Other");
		Assert.True(GameStats.touchInputControls);
		Assert.Equal(30, PlayerPrefs.GetInt("FPS"));
	}

	[Fact]
	public void PickedLanguageIsSavedAndHidesThePanelOnTheNextStart()
	{
		Start();
		Run("press English");
		Assert.Equal("English", Localization.instance.currentLanguage);
		// The second Start is a fresh session, so the hidden panel and the starting language show
		// that the pick was saved, not only held in memory.
		Start();
		Assert.False(Find("LanguagePanel").activeSelf);
		Assert.Equal("English", Localization.instance.startingLanguage);
	}

	[Fact]
	public void RaceChoicesSetShipTrackLayoutAndMode()
	{
		Start();
		// Ship3 maps to index 2. Track10 is the second layout run in reverse, and time trial is
		// race mode 2.
		Run("send GameState Ship3", "send GameState Track10", "send GameState TimeTrialModeOn");
		Assert.Equal(2, GameStats.shipSelected);
		Assert.Equal((2, 10, true), (GameStats.selectedTrack, GameStats.nextRaceTrack, GameStats.reverse));
		Assert.Equal(2, GameStats.RaceModeSelected);
		// Track17 switches to layout 1 with twisty variant 3.
		Run("send GameState Track17");
		Assert.Equal((1, 17, 3), (GameStats.selectedTrack, GameStats.nextRaceTrack, GameStats.twisty));
	}

	[Fact]
	public void StoreButtonOpensThePlayStorePageOnPressOnly()
	{
		Start();
		Run("down StoreButton");
		Assert.Contains("OpenURL market://", Log.ToString());
		int length = Log.ToString().Length;
		// Only the press logs an OpenURL call, so the release must leave the log length unchanged.
		Run("up StoreButton");
		Assert.Equal(length, Log.ToString().Length);
	}

	[Fact]
	public void DraggedLayoutButtonMirrorsItsPartnerAndBothPositionsAreRestored()
	{
		Start();
		// Dragging the left layout button to (-250, -150) moves its partner to the mirrored x of
		// 250 at the same y.
		Run("down LayoutLeft", "move LayoutLeft -250 -150", "wait 0.1");
		Assert.Equal(250, Find("LayoutRight").transform.localPosition.x);
		// Moving the right button after release is not saved: after the restart it is still at the
		// mirrored spot.
		Run("up LayoutLeft", "move LayoutRight 0 0");
		Start();
		Assert.Equal(-250, Find("LayoutLeft").transform.localPosition.x);
		Assert.Equal(250, Find("LayoutRight").transform.localPosition.x);
		Assert.Equal(-150, Find("LayoutRight").transform.localPosition.y);
		// In a race on level 2, the player's left button takes the saved layout position.
		Race(2);
		Assert.Equal(-250, Find("LeftButton").transform.localPosition.x);
	}

	[Fact]
	public void MenuShipTurns20DegreesASecond()
	{
		Start();
		// One second at 20 degrees a second puts the yaw near 20, which the show output also
		// prints as 2x.xx.
		Run("wait 1");
		Assert.InRange(Find("RotatingShip").transform.eulerAngles.y, 19f, 21f);
		Assert.Matches(@"^RotatingShip \(0\.00, 0\.00, 0\.00\) rotation \(0\.00, 2\d\.\d\d, 0\.00\) active\n$", Run("show RotatingShip"));
	}
}

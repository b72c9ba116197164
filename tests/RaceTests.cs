/*
 * Drives races by moving the player straight onto waypoint positions instead of steering, then
 * checks laps, energy, hovering, ranking and finish results. Pass places a racer at each given
 * waypoint in order, Laps chains full circuits, and ToGo waits out the countdown before the player
 * can act. Most tests run a three-lap race on level 2.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// Formats with the invariant culture, so decimal points stay as dots in the Run command text
	/// whatever the machine's locale.
	/// </summary>
	static string At(Vector3 p) => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", p.x, p.y, p.z);

	// Places the racer in each waypoint in turn, as driving through them would.
	static void Pass(string racer, params int[] waypoints)
	{
		// Waypoint i sits at fraction i / waypointCount round the ring at height 1.5. The short
		// wait after each move lets a frame register the racer there.
		foreach (int i in waypoints) Run("move " + racer + " " + At(Scenes.OnRing((float)i / Scenes.waypointCount, 1.5f)), "wait 0.05");
	}

	static void Laps(int count)
	{
		// Each lap passes waypoints 0 to 15 in order, and the closing pass over 0 completes the
		// last lap.
		for (int lap = 0; lap < count; lap++) Pass("Player", 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15);
		Pass("Player", 0);
	}

	/// <summary>
	/// Six seconds is past the GO that the countdown shows at 5.5 seconds.
	/// </summary>
	static void ToGo() => Run("wait 6");

	[Fact]
	public void HoldingUpInTheEditorDrivesForwardAtHoverHeight()
	{
		Race(2);
		ToGo();
		Run("key up", "wait 2");
		Vector3 p = Find("Player").transform.position;
		Assert.True(p.x > 20, "moved " + p);
		Assert.InRange(p.y, 1.49f, 1.51f);
	}

	[Fact]
	public void EnergyFloorRefillsAndUnlocksBoostAfterTheFirstLapOnly()
	{
		Race(2);
		ToGo();
		ControlsOfShip.Energy = 0.1f;
		// The player is set 1.5 above the energy floor, which is the hover height, so it counts as
		// being on the floor.
		Run("move Player " + At(Find("EnergyFloor").transform.position + new Vector3(0, 1.5f, 0)), "wait 0.5");
		Assert.True(ControlsOfShip.Energy > 0.3f);
		Assert.True(Find("EnergyField").activeSelf);
		// Boost stays locked while firstLap is true, even on the floor. Clearing firstLap unlocks
		// boost on the next frame.
		Assert.True(ControlsOfShip.boostDeactivated);
		ControlsOfShip.firstLap = false;
		Run("wait 0.1");
		Assert.False(ControlsOfShip.boostDeactivated);
		Assert.True(Get<UITweener>("EnergyBarColor").shown);
		Run("move Player 0 1.5 0", "wait 0.1");
		Assert.False(Find("EnergyField").activeSelf);
	}

	[Fact]
	public void HitDrainsEnergyAndShakesTheGuiCamera()
	{
		Race(2);
		ToGo();
		ControlsOfShip.Energy = 0.5f;
		Run("move Opponent1 " + At(Find("Player").transform.position), "wait 0.05");
		// One hit drains 0.08, so an energy of 0.5 becomes 0.42.
		Assert.Equal(0.42f, ControlsOfShip.Energy, 3);
		Assert.Contains(" playing default active", Run("show GUICamera"));
		Assert.Equal("Hit", Find("Player").audio.lastOneShot.name);
	}

	[Fact]
	public void RacerSettlesAtHoverHeightAndFallsWithNothingBelow()
	{
		Race(2);
		// Dropped from height 3 onto the ground near the start, the ship settles at 1.5.
		Run("move Player -12 3 -100", "wait 1");
		Assert.InRange(Find("Player").transform.position.y, 1.49f, 1.51f);
		HoverAndJumpingBehaviour hover = Get<HoverAndJumpingBehaviour>("Player");
		// At x 400 there is nothing below, so the ship is jumping without touching down and is
		// falling.
		Run("move Player 400 1.5 0", "wait 0.5");
		Assert.True(hover.jumping && !hover.touchDown);
		Assert.True(Find("Player").rigidbody.velocity.y < 0);

		// Phase 1 starts the Jump animation. Phase 2 switches to AfterJump, and touchdown follows
		// within about 0.3 seconds more.
		Run("move Player -12 1.5 -100", "send Player JumpAnimations 1");
		Assert.True(ShipTilt.playJump);
		Run("wait 0.05");
		Assert.Contains(" playing Jump active", Run("show PlayerModel"));
		Run("send Player JumpAnimations 2", "wait 0.5");
		Assert.True(ShipTilt.playAfterJump && !ShipTilt.playJump);
		Assert.Contains(" playing AfterJump active", Run("show PlayerModel"));
		Assert.False(hover.touchDown);
		Run("wait 0.3");
		Assert.True(hover.touchDown);
	}

	[Fact]
	public void ChosenShipIsShownAndEveryRacerGetsItsSpeed()
	{
		Start();
		Run("send GameState Ship3");
		Load(2);
		Assert.True(Find("Ship3").activeSelf);
		Assert.False(Find("Ship1").activeSelf || Find("Ship6").activeSelf);
		ToGo();
		Run("wait 1");
		foreach (string opponent in new[] { "Opponent1", "Opponent2", "Opponent3" })
		{
			// With ship 3, each opponent's speed lies between 40 and 48, less the 3 taken off by
			// the slowdown that has happened by then. The player's normal speed is 50.
			Assert.InRange(Get<OpponentBehaviourWithColliderWaypoints>(opponent).speedSet, 40f - 3, 48f - 3);
			Assert.True(Find(opponent).transform.position.x > 0);
		}
		Assert.Equal(50f, ControlsOfShip.normalSpeed);
	}

	[Fact]
	public void ThreeRaceLapsFinishWithTimesCreditsSavedBestAndTheNextTrack()
	{
		PlayerPrefs.SetInt("TotalScore", 100);
		Race(2);
		ToGo();
		// Crossing waypoint 0 after the start begins lap 1.
		Pass("Player", 0);
		Assert.Equal("1 / 3", Text("LabelLap"));
		Laps(1);
		Assert.Equal("2 / 3", Text("LabelLap"));
		Assert.False(ControlsOfShip.boostDeactivated);
		Assert.True(Find("LabelBoostReady").activeSelf);
		Laps(2);
		Assert.Equal("3 / 3", Text("LabelLap"));
		Assert.Equal(1, CalculateOfPositionsWithColliders.positioning);
		Assert.True(Get<UITweener>("FinishWindow").shown);
		Assert.Matches("Lap 3: 00'0\\d''\\d\\d", Text("FinishLap3"));
		Assert.Equal("You arrived 1st!! Congratulation!", Text("FinishPosition"));
		// Winning earns 1000 credits, which are added to the 100 already saved to give 1100.
		Assert.Equal("Credits: 1000", Text("CreditsEarned"));
		Assert.Equal(1100, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Track3IsActive"));
		Assert.Equal(1, PlayerPrefs.GetInt("RateButtonActive"));
		Assert.True(PlayerPrefs.GetFloat("BestLapTrack2") > 0);
		Assert.Equal(3, GameStats.nextRaceTrack);
		// After the finish the autopilot takes over and keeps driving, which is checked below by
		// the ship moving more than 10 units in a second.
		Assert.True(ControlsOfShip.Autopilot && ControlsOfShip.raceEnded);

		Vector3 before = Find("Player").transform.position;
		Run("wait 1");
		Assert.True((before - Find("Player").transform.position).magnitude > 10, "the autopilot drives on");
		Start();
		Assert.False(Find("MenuTrack3Lock").activeSelf);
	}

	[Fact]
	public void TimeTrialLapsOpenTheTimeTrialWindowWithTheTotal()
	{
		Race(5, "TimeTrialModeOn");
		ToGo();
		Pass("Player", 0);
		// Four crossings of waypoint 0 finish three laps. In time trial the time trial window
		// opens instead of the finish window, and no track is unlocked.
		Laps(3);
		Assert.Equal("Lap 3/3", Text("LabelLap"));
		Assert.True(Get<UITweener>("TimeTrialWindow").shown);
		Assert.False(Get<UITweener>("FinishWindow").shown);
		Assert.Matches("Total: 00'0\\d''\\d\\d", Text("TimeTrialTotal"));
		Assert.Equal(0, PlayerPrefs.GetInt("Track6IsActive"));
	}

	[Fact]
	public void RankingPutsTheRacerFurtherRoundFirstAndBackwardsShowsWrongWay()
	{
		Race(2);
		// Opponent1 and Opponent2 are put ahead at waypoints 4 and 3, so the player starts in
		// third place.
		Run("send Opponent1 SwitchWaypoint 4", "send Opponent2 SwitchWaypoint 3");
		Pass("Player", 0, 1);
		Assert.Equal(2, CalculateOfPositionsWithColliders.targetwaypoint);
		Run("wait 4.9");
		Assert.Equal("03", Text("LabelPosition"));
		Pass("Player", 2);
		// Reaching waypoint 2 is not enough to overtake either of them.
		Run("wait 0.4");
		Assert.Equal("03", Text("LabelPosition"));
		// Going back to waypoint 1 counts as driving backwards, so the wrong-way sign appears.
		Pass("Player", 1);
		Assert.True(Find("WrongWay").activeSelf);
		Pass("Player", 2, 3, 4, 5);
		Assert.False(Find("WrongWay").activeSelf);
		// By waypoint 5 the player is past both opponents and ranks first once the position label
		// updates.
		Run("wait 0.4");
		Assert.Equal("01", Text("LabelPosition"));
	}
}

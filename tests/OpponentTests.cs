/*
 * Runs races on level 2 and checks the waypoint-following opponents: their progress round the
 * track, their speed changes over time and on turbo arrows, and their hiding when they leave the
 * camera view.
 */
using UnityEngine;
using Xunit;

public class OpponentTests : GameTest
{
	[Fact]
	public void OpponentsDriveRoundTheWaypointsAndTiltIntoTurns()
	{
		Race(2);
		Run("wait 12");
		OpponentBehaviourWithColliderWaypoints opponent = Get<OpponentBehaviourWithColliderWaypoints>("Opponent1");
		// After 12 seconds the opponent must be past waypoint 3 or already on a later lap, and the
		// message reports the waypoint it is targeting.
		Assert.True(opponent.targetwaypoint > 3 || opponent.lap > 1, "target " + opponent.targetwaypoint);
		Assert.True(opponent.distanceFromStart > Scenes.waypointCount);
		Assert.NotEqual(0f, Find("Opponent1Model").transform.localEulerAngles.z);
	}

	[Fact]
	public void OpponentsBoostOnArrowsAndSlowDownEveryTwentySeconds()
	{
		Race(2);
		Run("wait 4.5");
		OpponentBehaviourWithColliderWaypoints opponent = Get<OpponentBehaviourWithColliderWaypoints>("Opponent2");
		float speed = opponent.speedSet;
		Run("wait 0.5");
		// Between 4.5 and 5 seconds the set speed drops by exactly 3.
		Assert.Equal(speed - 3, opponent.speedSet, 3);
		// Putting the opponent on the turbo arrow sets its speed to 60 within one short wait.
		Find("Opponent2").transform.position = Find("TurboArrow").transform.position;
		Run("wait 0.05");
		Assert.Equal(60f, opponent.speedSet);
	}

	[Fact]
	public void OpponentOutOfTheCameraViewIsHiddenUntilBackInView()
	{
		Race(2);
		Run("wait 0.1");
		Assert.True(Find("Opponent3").renderer.enabled);
		// A z of -600 places the opponent out of the camera's view.
		Run("move Opponent3 0 1.5 -600", "wait 0.1");
		Assert.EndsWith(" hidden active\n", Run("show Opponent3"));
		Run("move Opponent3 0 1.5 0", "wait 0.1");
		Assert.DoesNotContain(" hidden", Run("show Opponent3"));
	}
}

/*
 * Checks how the player's ship answers touch buttons, tilt, the keyboard, the turbo arrow,
 * boosting and death. Each test begins a new start through GameTest's Start, Race or Load, feeds
 * command strings to Run in order, and then reads the results back from scene objects. The checks
 * look at the Player object's world yaw, velocity and audio pitch, and at static and instance
 * fields of ControlsOfShip. Before a boost check, a test writes ControlsOfShip.boostDeactivated
 * and, where needed, Energy, so the check starts from a known value.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ControlTests : GameTest
{
	/// <summary>
	/// World yaw in degrees; the heading ranges below are measured on it.
	/// </summary>
	static float Heading() => Find("Player").transform.eulerAngles.y;

	[Fact]
	public void TouchButtonsSteerBrakeAndBoostOnAPhone()
	{
		Start();
		Run("platform Android");
		Load(2);
		Run("wait 6", "down LeftButton", "wait 1");
		Assert.InRange(Heading(), 10f, 20f);
		Assert.True(Find("Player").transform.position.x > -12, "a phone always thrusts");
		Run("up LeftButton", "wait 0.5");
		Assert.Equal(0, ControlsOfShip.turn);
		Assert.InRange(Heading(), 10f, 20f);
		Run("down RightBrakeButton", "wait 1", "up RightBrakeButton");
		// Going from 10 to 20 degrees to 105 to 115 means the brake button turned the ship by
		// about 85 to 105 degrees in one second.
		Assert.InRange(Heading(), 105f, 115f);

		ControlsOfShip.boostDeactivated = false;
		Run("down BoostButton", "wait 0.1", "up BoostButton");
		Assert.True(Get<ControlsOfShip>("Player").onBoost);
	}

	[Fact]
	public void TiltSteersOnAPhoneWhenTiltControlsAreChosen()
	{
		Start();
		Run("platform Android", "send GameState OnSelectionChange Tilt");
		Load(2);
		Assert.True(Find("TiltControls").activeSelf);
		Assert.False(Find("TouchControls").activeSelf);
		Run("wait 6", "tilt 0.5", "wait 1");
		Assert.InRange(Heading(), 150f, 160f);
		Run("send GameState OnSelectionChange Touch");
	}

	[Fact]
	public void KeyboardSteersPushesCornersFiresAndBoostsInTheEditor()
	{
		Race(2);
		Run("wait 6", "key up", "wait 1", "key left", "wait 0.5", "unkey left");
		Assert.InRange(Heading(), 48f, 52f);
		Assert.True(Find("Player").rigidbody.velocity.z > 0, "pushed to the left of the ship");
		Assert.True(Find("Player").rigidbody.velocity.magnitude < 100, "a racer's speed after the side push");
		Assert.InRange(Find("Player").audio.pitch, 0.5f, 3f);

		Run("key z", "wait 0.1");
		// 80 times 1.7 is 136; the float product is compared to 3 decimal places.
		Assert.Equal(80f * 1.7f, ControlsOfShip.turnSpeed, 3);
		Run("unkey z", "wait 0.1");
		Assert.Equal(80f, ControlsOfShip.turnSpeed);

		Run("key r", "wait 0.1", "unkey r");
		Assert.Equal(3, Engine.Objects.Count(o => o.name == "Rocket(Clone)"));

		ControlsOfShip.boostDeactivated = false;
		ControlsOfShip.Energy = 1;
		Run("key space", "wait 0.5", "unkey space");
		ControlsOfShip controls = Get<ControlsOfShip>("Player");
		Assert.True(controls.onBoost);
		Assert.Equal(85f, controls.viewZoom);
		Assert.True(Camera.main.fieldOfView > 70);
		Assert.True(ControlsOfShip.Energy < 1);
		Run("wait 2");
		Assert.False(controls.onBoost);
		Assert.Equal(60f, controls.viewZoom);
	}

	[Fact]
	public void EnergyFillsBeforeTheStartAndBoostLocksUnderTwentyPercent()
	{
		Race(2);
		ControlsOfShip.Energy = 0;
		Run("wait 1");
		// Starting from 0, one second of filling is expected to give 0.25 to 0.35, about 0.3 a
		// second.
		Assert.InRange(ControlsOfShip.Energy, 0.25f, 0.35f);
		Run("wait 5");
		ControlsOfShip.boostDeactivated = false;
		// 0.21 sits just above the 20 percent in the test's name, so one second of boost is
		// expected to take it below that mark and lock boosting.
		ControlsOfShip.Energy = 0.21f;
		Run("key space", "wait 1");
		Assert.True(ControlsOfShip.boostDeactivated);
	}

	[Fact]
	public void TurboArrowAndBoostRaiseTheSpeedAndWidenTheView()
	{
		Race(2);
		Run("wait 6", "key up", "wait 4");
		Find("Player").transform.position = Find("TurboArrow").transform.position + new Vector3(0, 1.5f, 0);
		Run("wait 0.1");
		Assert.Equal(85f, Get<ControlsOfShip>("Player").viewZoom);
		Run("wait 1.8");
		Assert.InRange(Find("Player").rigidbody.velocity.x, 52f, 60f);

		Run("wait 2");
		Assert.True(Find("Player").rigidbody.velocity.x < 52, "back to the normal speed");
		ControlsOfShip.boostDeactivated = false;
		ControlsOfShip.Energy = 1;
		Run("key space", "wait 1.9");
		Assert.InRange(Find("Player").rigidbody.velocity.x, 52f, 60f);
	}

	[Fact]
	public void DeathExplodesStopsControlsAndPauses()
	{
		Race(2);
		Run("wait 6", "send Player OnDeath");
		Assert.True(Find("Explosion").activeSelf);
		Assert.False(ControlsOfShip.onControls);
		Assert.True(Get<UITweener>("PauseWindow").shown);
		Assert.Equal(0, Time.timeScale);
	}
}

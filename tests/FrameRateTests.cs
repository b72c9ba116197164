/*
 * Checks that a race runs at 30 frames per second with no saved choice, and at 60 once the menu
 * picks 60FPS.
 */
using UnityEngine;
using Xunit;

public class FrameRateTests : GameTest
{
	[Fact]
	public void SavedFpsChoiceSetsTheRaceFrameRateAndNoChoiceRunsAt30()
	{
		Race(2);
		Assert.Equal(30, Application.targetFrameRate);

		Start();
		Run("send Menu OnSelectionChange 30FPS", "send Menu OnSelectionChange 60FPS");
		Race(2);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(2, Application.loadedLevel);
	}
}

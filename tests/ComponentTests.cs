using UnityEngine;
using Xunit;

public class ComponentTests
{
	[Fact]
	public void Job21_LevelTimerCountsOnlyUnpausedTime()
	{
		Play.Level();
		LevelManager level = Play.Find<LevelManager>("Level_Root");
		Engine.Wait(1f);
		Engine.Press(KeyCode.Escape, 0f);
		float paused = (float)Play.Private(level, "levelTimer");
		Engine.Wait(1f);
		Assert.Equal(paused, (float)Play.Private(level, "levelTimer"));
		Engine.Press(KeyCode.Space, 0f);
		Engine.Wait(1f);
		Assert.InRange((float)Play.Private(level, "levelTimer"), paused + 0.9f, paused + 1.1f);
	}

	[Fact]
	public void Job22_BonusAreaRecordsWhereTheBatonEntersAndLeaves()
	{
		BatonMovement baton = Play.Level();
		BonusAreaScript area = Play.Find<BonusAreaScript>("Bonus Area");
		Play.Until(baton, 12100f);
		Assert.InRange(area.enterX, 9980.1f, 10000f);
		Assert.InRange(area.exitX, 12020f, 12039.9f);
	}
}

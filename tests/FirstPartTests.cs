/*
 * Checks the first scene's scripts: the score manager's growing multiplier, count-up display and
 * bonus clamp, the health bar texture, the three background panels swapped ahead of the player,
 * and the camera, music and music-time label.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine, Input and PlayerPrefs hold static shared state, so the assembly attribute runs the tests
/// one at a time.
/// </summary>
public class FirstPartTests
{
	[Fact]
	public void Job25_ScoreManagerAddsTheGrowingMultiplierAndCountsTheShownScoreUp()
	{
		Play.Scene("OurProject");
		Score_Manager score = Play.Find<Score_Manager>("Score");
		score.AddScore();
		score.AddScore();
		score.AddScore();
		// Multipliers 1, 2 and 3 give 6; after the reset the next score adds 1.
		Assert.Equal(6, score.actualScore);
		Engine.Wait(0.2f);
		Assert.Equal("6", Play.Hud("Score"));
		score.ResetMultiplier();
		score.AddScore();
		Assert.Equal(7, score.actualScore);
	}

	[Fact]
	public void ScoreManagerCountsUpByTenThenByOneAndClampsTheBonus()
	{
		Play.Scene("OurProject");
		Score_Manager score = Play.Find<Score_Manager>("Score");
		score.AddBonus(0.05f);
		Engine.Frame();
		Assert.Equal("10", Play.Hud("Score"));
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("21", Play.Hud("Score"));
		score.AddBonus(2f);
		// The numbers fit a 500-point bonus: 0.05 gives 25, which is shown as 10, then 20, then 21
		// counting by ones, and 2 clamps to 500, giving 525.
		Assert.Equal(525, score.actualScore);
		score.AddBonus(-1f);
		Assert.Equal(525, score.actualScore);
	}

	[Fact]
	public void Job26_HealthBarManagerShowsTheTextureForThatHealth()
	{
		Play.Scene("OurProject");
		Play.Find<Health_Bar_Manager>("Health Bar").SetHealthBar(1);
		Assert.Equal("health_1", Play.Hud("Health Bar"));
	}

	[Fact]
	public void Job27_BackgroundScrollerMovesTheFallenPanelToTheNextSwapPositionCyclingThree()
	{
		Play.Scene("OurProject");
		Transform player = GameObject.Find("Player").transform;
		float[] expected = { 4530f, 6450f, 8370f, 10290f };
		for (int swap = 0; swap < 4; swap++)
		{
			player.position = new Vector3(player.position.x + 1920f, 300f, 0f);
			Engine.Wait(0.04f);
			Assert.Equal(expected[swap], GameObject.Find("Panel " + swap % 3).transform.position.x);
		}
	}

	[Fact]
	public void Job28_FollowerAudioAndWatchLabel()
	{
		Play.Scene("OurProject");
		Assert.Contains("prototype_music", Engine.sounds);
		GameObject.Find("Player").transform.position = new Vector3(500f, 300f, 0f);
		Engine.Wait(1f);
		Assert.Equal(500f, GameObject.Find("Main Camera").transform.position.x);
		Assert.InRange(float.Parse(Play.Hud("Music Time")), 0.95f, 1.05f);
	}
}

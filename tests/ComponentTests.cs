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
		// levelTimer is private, so it is read by name; the value taken just after pausing is the
		// baseline for both later checks.
		float paused = (float)Play.Private(level, "levelTimer");
		Engine.Wait(1f);
		Assert.Equal(paused, (float)Play.Private(level, "levelTimer"));
		Engine.Press(KeyCode.Space, 0f);
		Engine.Wait(1f);
		// The paused second must add nothing, and the second after Space must add about one.
		Assert.InRange((float)Play.Private(level, "levelTimer"), paused + 0.9f, paused + 1.1f);
	}

	[Fact]
	public void Job22_BonusAreaRecordsWhereTheBatonEntersAndLeaves()
	{
		BatonMovement baton = Play.Level();
		BonusAreaScript area = Play.Find<BonusAreaScript>("Bonus Area");
		// Running to 12100 takes the baton through the whole area, so both edges are recorded: the
		// entry just before 10000 and the exit just past 12020.
		Play.Until(baton, 12100f);
		Assert.InRange(area.enterX, 9980.1f, 10000f);
		Assert.InRange(area.exitX, 12020f, 12039.9f);
	}

	[Fact]
	public void Job17_BackgroundLayersScrollAtTheirSpeedsWrapAndStopWhilePaused()
	{
		Play.Level();
		Engine.Frame();
		Assert.Equal(2057f, GameObject.Find("Layer1 Panel 0").transform.position.x);
		Transform layer4 = GameObject.Find("Layer4 Panel 1").transform;
		float x = layer4.position.x;
		Engine.Wait(1f);
		// Layer 4 is expected to move about 692 units a second, then not at all once Escape
		// pauses.
		Assert.InRange(layer4.position.x - x, 691f, 693f);
		Engine.Press(KeyCode.Escape, 0f);
		x = layer4.position.x;
		Engine.Wait(1f);
		Assert.Equal(x, layer4.position.x);
	}

	[Fact]
	public void Job18_LevelMusicPausesResumesAndPlaysTheFinalTrackOnceOnClear()
	{
		BatonMovement baton = Play.Level();
		AudioSource music = Play.Find<AudioSource>("Level Music");
		Assert.True(music.isPlaying);
		Engine.Press(KeyCode.Escape, 0f);
		Engine.Frame();
		Assert.False(music.isPlaying);
		Engine.Press(KeyCode.Space, 0f);
		Engine.Frame();
		Assert.True(music.isPlaying);
		Play.Until(baton, 14000f);
		// The log is cleared at the end of the level, so the single MapFinal counted below was
		// started within the next three seconds and not once per frame.
		Engine.sounds.Clear();
		Engine.Wait(3f);
		Assert.True(music.isPlaying);
		Assert.Equal("MapFinal", music.clip.name);
		Assert.Single(Engine.sounds.FindAll(s => s == "MapFinal"));
	}

	[Fact]
	public void Job19_EffectsRiseFadeRippleAnimateAndBubble()
	{
		BatonMovement baton = Play.Level();
		Transform bubble = GameObject.Find("BubbleFxObj(Clone)").transform;
		Engine.Frame();
		Assert.InRange(bubble.position.x, baton.transform.position.x + 300f, baton.transform.position.x + 1024f);
		Play.Until(baton, 1000f);
		GameObject popUp = GameObject.Find("PopUp Text");
		Engine.Wait(0.1f);
		// A tenth of a second after 1000 the pop-up has risen more than 120 above lane 3 and begun
		// to fade; half a second on, it is destroyed.
		Assert.True(popUp.transform.position.y > Scenes.Lanes[3] + 120f);
		Assert.True(popUp.GetComponent<TextMesh>().renderer.material.color.a < 1f);
		Engine.Wait(0.4f);
		Assert.Null(GameObject.Find("PopUp Text"));
		Play.Until(baton, 2900f);
		// At 2900 Space lands on an accent, as in LevelTests, which spawns the clef effect and
		// ripples the water.
		Engine.Press(KeyCode.Space, 0f);
		Engine.Frame();
		GameObject clef = GameObject.Find("FxClef(Clone)");
		Engine.Wait(0.2f);
		Assert.True(clef.transform.position.y > Scenes.Lanes[5]);
		exSpriteAnimation water = GameObject.Find("Water 0").GetComponent<exSpriteAnimation>();
		Assert.True(water.IsPlaying("Water_ripple"));
		Engine.Wait(0.7f);
		Assert.Null(GameObject.Find("FxClef(Clone)"));
		Assert.True(water.IsPlaying("Water_Idle"));
		// Pausing the water container stops only the water; the seaweed keeps swaying.
		Play.Find<WaterFXScript>("WaterContainer").PauseAnim();
		Assert.False(water.IsPlaying());
		Assert.True(GameObject.Find("Seaweed").GetComponent<exSpriteAnimation>().IsPlaying("Sway"));
		Play.Until(baton, 5100f);
		Assert.True(bubble.position.x > 3400f);
	}

	[Fact]
	public void Job20_CameraFollowsTheBatonAndTheTadpoleStopsWhilePaused()
	{
		BatonMovement baton = Play.Level();
		Transform tadpole = GameObject.Find("Tadpole").transform;
		Engine.Wait(1f);
		Assert.Equal(baton.transform.position.x + 300f, GameObject.Find("Main Camera").transform.position.x);
		Assert.InRange(tadpole.position.x, 11599f, 11601f);
		Engine.Press(KeyCode.Escape, 0f);
		float x = tadpole.position.x;
		Engine.Wait(1f);
		Assert.Equal(x, tadpole.position.x);
	}

	[Fact]
	public void Job23_GameOverScriptRanksTheScoreAndItsButtonsLoadTheirScenes()
	{
		Play.Reset();
		for (int i = 1; i <= 10; i++)
		{
			PlayerPrefs.SetInt("HighScore " + i, 110 - 10 * i);
			PlayerPrefs.SetString("Name " + i, "P" + i);
		}
		Play.Score.GameScore = 90;
		Engine.Start("GameOverScene");
		Engine.Frame();
		int[] table = new int[10];
		for (int i = 1; i <= 10; i++)
			table[i - 1] = PlayerPrefs.GetInt("HighScore " + i);
		// A score of 90 ties P2. The table keeps P2 in second place, puts the new score third,
		// moves P3 to P9 down one place and drops P10's 10.
		Assert.Equal(new[] { 100, 90, 90, 80, 70, 60, 50, 40, 30, 20 }, table);
		// The new slot has no name yet, so Name 3 is empty and Name 4 now holds P3.
		Assert.Equal(new[] { "P2", "", "P3", "P9" }, new[] { PlayerPrefs.GetString("Name 2"), PlayerPrefs.GetString("Name 3"), PlayerPrefs.GetString("Name 4"), PlayerPrefs.GetString("Name 10") });
		foreach (string button in new[] { "Play Again", "Main Menu", "HighScores" })
		{
			Engine.Start("GameOverScene");
			Engine.Click(button);
		}
		// Each click follows a fresh GameOverScene start, so dropping those entries leaves the
		// three targets in click order.
		Assert.Equal(new[] { "OurProject", "MainMenuScene", "HighScoreScene" }, Engine.loadedScenes.FindAll(s => s != "GameOverScene"));
	}

	[Fact]
	public void Job24_HighScoresShowsTheTopTenResetZeroesThemAndYesNoLoadTheirScenes()
	{
		Play.Reset();
		PlayerPrefs.SetInt("HighScore 10", 7);
		Engine.Start("HighScoreScene");
		Engine.Frame();
		Assert.Equal("7", Play.Hud("Score10"));
		Engine.Click("ResetHighScores");
		Assert.Equal("0", Play.Hud("Score10"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore 10"));
		Engine.Click("Yes");
		Engine.Start("HighScoreScene");
		Engine.Click("No");
		Assert.Equal(new[] { "OurProject", "MainMenuScene" }, Engine.loadedScenes.FindAll(s => s != "HighScoreScene"));
	}

	[Fact]
	public void HealthBarKeepsTheLastTextureForHealthOutOfRange()
	{
		Play.Level();
		HealthBarManager bar = Play.Find<HealthBarManager>("Level Life Bar");
		bar.SetHealthBar(2);
		bar.SetHealthBar(5);
		bar.SetHealthBar(-1);
		Engine.Frame();
		// Health 5 and -1 are out of range, so the bar keeps the health_2 set by the first call.
		Assert.True(Play.Shows("image health_2"));
	}
}

/*
 * Checks the level's baton and scoring rules: lane moves and their bounds, hazards, damage, score
 * triggers, accents, food, clefs, the bonus area, high-score ranking and letter grades. Level
 * tests run the baton to an x with Play.Until and read its lane index and HP. The scoring tests
 * start the menu scene and call GameScoreManager directly. Lane indexes are expected to stay
 * within 0 to 11, and Scenes.Lanes gives each lane's y.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void Job10_ArrowsMoveOneLaneWithItsNoteHeldKeysRepeatAndBufferedMovesOncePerPress()
	{
		BatonMovement baton = Play.Level();
		Engine.Press(KeyCode.UpArrow, 0f);
		// Up from the starting lane 5 reaches lane 6 and plays that lane's note.
		Assert.Equal(Scenes.Lanes[6], baton.transform.position.y);
		Assert.Contains("lane_note_6", Engine.sounds);
		Engine.Frame();
		Engine.Press(KeyCode.RightArrow, 0f);
		Engine.Frame();
		// A key held for 0.4 seconds repeats, so index 8 is expected, two past the 6 reached
		// above; with buffered input the same hold moves only once.
		Engine.Press(KeyCode.LeftArrow, 0.4f);
		Assert.Equal(8, baton.currentStaffYIndex);
		baton.bufferedInput = true;
		Engine.Press(KeyCode.DownArrow, 0.4f);
		Assert.Equal(7, baton.currentStaffYIndex);
	}

	[Fact]
	public void LaneEdgesStopTheBaton()
	{
		BatonMovement baton = Play.Level();
		baton.currentStaffYIndex = 0;
		Engine.Press(KeyCode.DownArrow, 0f);
		// Lane 0 is the floor. From 10 a held Up stops at 11, and a buffered Up at 11 does
		// nothing.
		Assert.Equal(0, baton.currentStaffYIndex);
		baton.currentStaffYIndex = 10;
		Engine.Press(KeyCode.UpArrow, 0.4f);
		Assert.Equal(11, baton.currentStaffYIndex);
		baton.bufferedInput = true;
		baton.currentStaffYIndex = 11;
		Engine.Press(KeyCode.UpArrow, 0f);
		Assert.Equal(11, baton.currentStaffYIndex);
	}

	[Fact]
	public void Job11_HazardsCostHealthResetTheStreakAndPushTheBatonBack()
	{
		BatonMovement baton = Play.Level();
		Play.Until(baton, 1500f);
		// At 1500 the streak is 2. The hazard before 2100 costs one HP, leaving 3, and resets both
		// streak and multiplier to 1.
		Assert.Equal("2", Play.Hud("Level Score Streak"));
		Play.Until(baton, 2100f);
		Assert.Equal(3, baton.currentHP);
		Assert.True(Play.Shows("image health_3"));
		Assert.Equal("1", Play.Hud("Level Score Streak"));
		Assert.Equal("1", Play.Hud("Level Score Multiplyer"));
		Assert.Contains("baton_life_down", Engine.sounds);
		Play.Until(baton, 4900f);
		Assert.Equal(2, baton.currentHP);
		Play.Until(baton, 5100f);
		Assert.Equal(1, baton.currentHP);
		// A hit can also shift the lane: index 4 after the hit before 5100 and index 6 after the
		// one before 6100.
		Assert.Equal(4, baton.currentStaffYIndex);
		Play.Until(baton, 6100f);
		Assert.Equal(0, baton.currentHP);
		Assert.Equal(6, baton.currentStaffYIndex);
	}

	[Fact]
	public void NoDamageWhileJumpingOrWhileTheHitAnimationPlays()
	{
		BatonMovement baton = Play.Level();
		Play.Until(baton, 2900f);
		// Jumping on the accent at 2900 carries the baton over the hazard before 3700, so HP stays
		// 3. After the hit near 4960, moving during the hit animation costs nothing more.
		Engine.Press(KeyCode.Space, 0f);
		Play.Until(baton, 3700f);
		Assert.Equal(3, baton.currentHP);
		Play.Until(baton, 4960f);
		Assert.Equal(2, baton.currentHP);
		Engine.Press(KeyCode.UpArrow, 0f);
		Engine.Frame();
		Assert.Equal(2, baton.currentHP);
	}

	[Fact]
	public void HealthAtZeroStaysOnTheBarAndBelowZeroIsGameOver()
	{
		BatonMovement baton = Play.Level();
		baton.currentHP = 1;
		Play.Until(baton, 2100f);
		// At zero the bar shows health_0 and the run goes on. The next hit takes HP below zero,
		// and 0.1 seconds later the game is over with the bar still on health_0.
		Assert.True(Play.Shows("image health_0"));
		Assert.False(Play.Game.IsGameOver());
		Play.Until(baton, 3500f);
		Engine.Wait(0.1f);
		Assert.True(Play.Game.IsGameOver());
		Assert.Contains("baton_dead", Engine.sounds);
		Assert.True(Play.Shows("image health_0"));
	}

	[Fact]
	public void Job12_ScoreTriggerAddsStreakTimesMultiplierWithPopUpAndGlow()
	{
		BatonMovement baton = Play.Level();
		Play.Until(baton, 1000f);
		Assert.Equal("1", Play.Hud("Level Score"));
		Assert.Equal("2", Play.Hud("Level Score Streak"));
		Assert.True(GameObject.Find("Level Rock").GetComponent<exSpriteAnimation>().IsPlaying("GlowAnimation"));
		Engine.Frame();
		Assert.Equal("2", GameObject.Find("PopUp Text").GetComponent<TextMesh>().text);
		Play.Score.accentMulitplier = 3;
		Play.Score.AddScore(10);
		// GameScore was 1, and streak 2 times multiplier 3 adds 6 to give 7; the argument 10 does
		// not enter the expected sum.
		Assert.Equal(7, Play.Score.GameScore);
	}

	[Fact]
	public void Job13_SpaceOnAnAccentJumpsAndRaisesTheMultiplierElsewhereTailSmacks()
	{
		BatonMovement baton = Play.Level();
		Engine.Press(KeyCode.Space, 0f);
		Assert.Contains("baton_tail_smack", Engine.sounds);
		Play.Until(baton, 2900f);
		Engine.Press(KeyCode.Space, 0f);
		Assert.Contains("baton_accent", Engine.sounds);
		Engine.Wait(0.2f);
		// The accent raises the multiplier to 2 and counts one hit. The jump rises above lane 5,
		// drops below it and lands back on it by 1.2 seconds.
		Assert.Equal("2", Play.Hud("Level Score Multiplyer"));
		Assert.Equal(1, Play.Private(Play.Score, "AccentsHit"));
		Assert.True(baton.transform.position.y > Scenes.Lanes[5]);
		Engine.Wait(0.5f);
		Assert.True(baton.transform.position.y < Scenes.Lanes[5]);
		Engine.Wait(0.5f);
		Assert.Equal(Scenes.Lanes[5], baton.transform.position.y);
		Assert.NotNull(GameObject.Find("FxWaterSplash(Clone)"));
	}

	[Fact]
	public void Job14_FoodHealsToTheMaximumClefIsCountedAndHiddenTadpoleBounces()
	{
		BatonMovement baton = Play.PastTheObstacles();
		Play.Until(baton, 7100f);
		Assert.Equal(1, Play.Score.GetCleffs());
		Assert.False(GameObject.Find("Treble Clef").GetComponent<Renderer>().enabled);
		int hp = baton.currentHP;
		Play.Until(baton, 8100f);
		Assert.Equal(hp + 1, baton.currentHP);
		Assert.True(Play.Shows("image health_" + (hp + 1)));
		Play.Until(baton, 8700f);
		Assert.Contains("tadpole", Engine.sounds);
		Assert.NotEqual(5, baton.currentStaffYIndex);
		Play.Level();
		baton = Play.Find<BatonMovement>("Baton");
		Play.Until(baton, 7900f);
		baton.currentStaffYIndex = 5;
		baton.currentHP = baton.maxHP;
		Play.Until(baton, 8100f);
		// A fresh run at maxHP in lane 5 shows that food does not heal past the maximum.
		Assert.Equal(baton.maxHP, baton.currentHP);
	}

	[Fact]
	public void Job15_BonusAreaAddsPointsPerSecondAndShowsTheWater()
	{
		BatonMovement baton = Play.Level();
		Play.Until(baton, 10500f);
		int score = Play.Score.GameScore;
		Assert.True(GameObject.Find("WaterIdleFX(Clone)") != null);
		Engine.Wait(1f);
		Assert.InRange(Play.Score.GameScore - score, 98, 102);
		Play.Until(baton, 12100f);
		Assert.Null(GameObject.Find("WaterIdleFX(Clone)"));
	}

	[Fact]
	public void BonusAreaCarriesTheFractionAndDropsItOnLeaving()
	{
		Play.Scene("MainMenuScene");
		GameScoreManager score = Play.Score;
		score.bonusScore = 30;
		score.bInBonusArea = true;
		score.UpdateScore();
		score.UpdateScore();
		// Two updates make one point, so a single update earns less than a point and keeps the
		// remainder. The third update's remainder is dropped on leaving, and one update after
		// re-entering adds no whole point.
		Assert.Equal(1, score.GameScore);
		score.UpdateScore();
		score.bInBonusArea = false;
		score.UpdateScore();
		score.bInBonusArea = true;
		score.UpdateScore();
		Assert.Equal(1, score.GameScore);
	}

	[Fact]
	public void StreakCapsAndTheBonusClampsAtBothEnds()
	{
		Play.Scene("MainMenuScene");
		GameScoreManager score = Play.Score;
		score.InitScoreManager();
		score.rockValue = 30;
		score.AddScore(10);
		// A streak value already at 30 is not raised by scoring, and a bonus of -1 adds nothing.
		Assert.Equal(30, score.rockValue);
		score.AddBonus(2f);
		Assert.Equal(130, score.GameScore);
		score.AddBonus(-1f);
		Assert.Equal(130, score.GameScore);
	}

	[Fact]
	public void HighScoreRankSkipsTiesFillsEmptySlotsAndShiftsNamesDown()
	{
		Play.Scene("MainMenuScene");
		GameScoreManager score = Play.Score;
		Assert.False(score.CheckForHighScore());
		string[] names = { "A", "B", "C" };
		for (int i = 1; i <= 3; i++)
		{
			PlayerPrefs.SetString("Name " + i, names[i - 1]);
			PlayerPrefs.SetInt("HighScore " + i, 40 - 10 * i);
		}
		score.GameScore = 20;
		// The table holds A 30, B 20 and C 10. A score of 20 ties B, ranks below it and pushes C
		// out; then 25 goes between A and B and pushes X out.
		Assert.True(score.CheckForHighScore());
		score.SetHighScore("X");
		Assert.Equal(new[] { "A", "B", "X" }, new[] { PlayerPrefs.GetString("Name 1"), PlayerPrefs.GetString("Name 2"), PlayerPrefs.GetString("Name 3") });
		score.GameScore = 25;
		Assert.True(score.CheckForHighScore());
		score.SetHighScore("Y");
		Assert.Equal(new[] { "A", "Y", "B" }, new[] { PlayerPrefs.GetString("Name 1"), PlayerPrefs.GetString("Name 2"), PlayerPrefs.GetString("Name 3") });
		Assert.Equal(new[] { 30, 25, 20 }, new[] { PlayerPrefs.GetInt("HighScore 1"), PlayerPrefs.GetInt("HighScore 2"), PlayerPrefs.GetInt("HighScore 3") });
	}

	[Fact]
	public void Job16_MainMenuThresholdsPickTheLetterGrade()
	{
		Play.Scene("MainMenuScene");
		int[] scores = { 19, 20, 50, 100, 200, 300 };
		string[] letters = { "letter_f", "letter_d", "letter_c", "letter_b", "letter_a", "letter_s" };
		// Expected cut-offs: 19 is still f, 20 gives d, 50 c, 100 b, 200 a and 300 s.
		for (int i = 0; i < scores.Length; i++)
		{
			Play.Score.GameScore = scores[i];
			Assert.Equal(letters[i], Play.Score.GetLetterGrade().name);
		}
	}
}

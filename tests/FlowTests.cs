/*
 * Walks the menus and the level screen by screen: splash, title, how-to, map, the level's loading
 * sweep, pause and slow motion, game over, high-score entry, stage clear and credits. Tests drive
 * GameState through Play.Game, key presses, clicks and waits. They then check Engine.screen, the
 * sounds played, the scenes loaded and PlayerPrefs. NameEntry builds on GameOver, so tests that
 * need the entry screen start from a finished run.
 */
using UnityEngine;
using Xunit;

public class FlowTests
{
	/// <summary>From the map screen, play into the level and let the first rock in lane 5 end the run.</summary>
	static void GameOver()
	{
		// Zero health alone leaves the run going; the wait covers the next hit, which ends it.
		Play.Level().currentHP = 0;
		Engine.Wait(2.2f);
	}

	/// <summary>From the game-over screen, Space to the high-score entry.</summary>
	static void NameEntry()
	{
		GameOver();
		Engine.Press(KeyCode.Space, 0f);
		Engine.Frame();
	}

	static void EnterNameAndPress(string name, KeyCode key)
	{
		// Six Backspaces clear the default name Player from the field before typing.
		for (int i = 0; i < "Player".Length; i++)
			Engine.Press(KeyCode.Backspace, 0f);
		Engine.Type(name);
		Engine.Press(key, 0f);
	}

	[Fact]
	public void Job01_SplashThenSecondSplashThenTitle()
	{
		Play.Scene("MainMenuScene");
		Assert.True(Play.Shows("image Tadpole_Menu_IntroSplash"));
		Assert.Contains("Tadpole_Treble_Demo_Intro", Engine.sounds);
		// The splash shows fully at one second and has faded to alpha 0 by 3.9. The second splash
		// follows by 4.1 and the title by 8.1.
		Engine.Wait(1f);
		Assert.Equal("image Tadpole_Menu_IntroSplash", Engine.screen[0]);
		Engine.Wait(2.9f);
		Assert.Equal("image Tadpole_Menu_IntroSplash (alpha 0.00)", Engine.screen[0]);
		Engine.Wait(0.2f);
		Assert.True(Play.Shows("image Tadpole_Menu_BradaNo"));
		Engine.Wait(4f);
		Assert.True(Play.Shows("image Tadpole_Menu_Title"));
	}

	[Fact]
	public void Job02_TitleSpaceToHowToEscapeBackAndEscapeQuits()
	{
		Play.Scene("MainMenuScene");
		Play.Game.SetCurrentGameState(GameState.TITLESCREEN);
		Engine.Press(KeyCode.Space, 0f);
		Engine.Wait(1.2f);
		Assert.True(Play.Shows("image Tadpole_Menu_HowTo"));
		Engine.Press(KeyCode.Escape, 0f);
		Engine.Wait(1.2f);
		Assert.True(Play.Shows("image Tadpole_Menu_Title"));
		// Escape on the how-to screen only returns to the title; a second Escape there quits.
		Assert.False(Engine.HasQuit);
		Engine.Press(KeyCode.Escape, 0f);
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void Job03_MapScreenSwapsTheMusicShowsTheTopThreeAndTheStageButtonPlays()
	{
		Play.Scene("MainMenuScene");
		PlayerPrefs.SetString("Name 1", "Ann");
		PlayerPrefs.SetInt("HighScore 1", 50);
		Play.Game.SetCurrentGameState(GameState.INTROSCREEN);
		Engine.Press(KeyCode.Space, 0f);
		// The log is cleared after Space, so the only sound heard from the map screen must be
		// MapFinal.
		Engine.sounds.Clear();
		Engine.Wait(1.2f);
		Assert.True(Play.Shows("image Tadpole_Menu_MapSelect"));
		Assert.Equal(new[] { "MapFinal" }, Engine.sounds);
		Assert.True(Play.Shows("label Ann"));
		Assert.True(Play.Shows("label 50"));
		Engine.Click("StageButton");
		Engine.Frame();
		Assert.Contains(Scenes.Level, Engine.loadedScenes);
	}

	[Fact]
	public void Job04_PlayStartSweepsTheLevelThenAKeyStartsTheRun()
	{
		Play.Scene("MainMenuScene");
		Play.Game.SetCurrentGameState(GameState.MAPSCREEN);
		Engine.Press(KeyCode.Space, 0f);
		Engine.Frame();
		// loadedScenes holds MainMenuScene from the start and then the level loaded by Space.
		Assert.Equal(new[] { "MainMenuScene", Scenes.Level }, Engine.loadedScenes);
		Assert.True(Play.Shows("image Tadpole_Menu_LevelLoad"));
		Engine.Wait(7f);
		// The loading sweep carries the camera past 50000 within seven seconds; by fifteen it is
		// back at 300, waiting for a key.
		Assert.True(GameObject.Find("Main Camera").transform.position.x > 50000f);
		Engine.Wait(8f);
		Assert.True(Play.Shows("label Press Any Key To Continue."));
		Assert.Equal(300f, GameObject.Find("Main Camera").transform.position.x);
		Engine.Press(KeyCode.Z, 0f);
		Assert.True(Play.Game.LevelLoaded);
		Assert.False(Play.Shows("label Press Any Key To Continue."));
	}

	[Fact]
	public void Job05_PauseResumeSlowMotionAndRestart()
	{
		BatonMovement baton = Play.Level();
		Engine.Press(KeyCode.Escape, 0f);
		Engine.Frame();
		Assert.True(Play.Shows("image Tadpole_Menu_Pause"));
		float x = baton.transform.position.x;
		Engine.Wait(1f);
		Assert.Equal(x, baton.transform.position.x);
		Engine.Press(KeyCode.Space, 0f);
		Assert.False(Play.Game.bGamePaused);
		Engine.Press(KeyCode.F4, 0f);
		Assert.Equal(0.1f, Time.timeScale);
		Engine.Press(KeyCode.F4, 0f);
		Assert.Equal(1f, Time.timeScale);
		Engine.Press(KeyCode.Escape, 0f);
		Engine.loadedScenes.Clear();
		// With the game paused again, R restarts; the log, cleared just before, shows the menu
		// scene and the level loaded again.
		Engine.Press(KeyCode.R, 0f);
		Engine.Wait(0.04f);
		Assert.Equal(new[] { "MainMenuScene", Scenes.Level }, Engine.loadedScenes);
	}

	[Fact]
	public void Job06_GameOverScreenThenSpaceToHighScoreEntry()
	{
		GameOver();
		Assert.True(Play.Shows("image Tadpole_Menu_GameOver"));
		Engine.Press(KeyCode.Space, 0f);
		Engine.Frame();
		Assert.True(Play.Shows("image Tadpole_Menu_EnterScore"));
	}

	[Fact]
	public void GameOverEscapeGoesToTheTitleAndCreditsFollowWhenTheScoreDoesNotRank()
	{
		GameOver();
		for (int i = 1; i <= 3; i++)
			PlayerPrefs.SetInt("HighScore " + i, 100);
		Engine.Press(KeyCode.Space, 0f);
		Engine.Frame();
		Assert.True(Play.Shows("image Tadpole_Menu_EndCredits"));
		GameOver();
		Engine.Press(KeyCode.Escape, 0f);
		Engine.Frame();
		Assert.True(Play.Shows("image Tadpole_Menu_Title"));
	}

	[Fact]
	public void Job07_LevelClearedCountsTheScoreUpWithClefsAndGrade()
	{
		BatonMovement baton = Play.PastTheObstacles();
		Play.Until(baton, 14000f);
		Engine.Wait(1.6f);
		Assert.True(Play.Shows("image Tadpole_Menu_StageClear"));
		// One clef image is shown, for the one clef taken past the obstacles.
		Assert.Single(Engine.screen.FindAll(s => s == "image clef"));
		Assert.True(Play.Shows("image letter_a"));
		string final = "label " + Play.Score.GameScore;
		// A score of 200 to 299 is grade a, as in LevelTests Job16. The final label appears only
		// once the count-up reaches it, within 1.5 more seconds.
		Assert.InRange(Play.Score.GameScore, 200, 299);
		Assert.False(Play.Shows(final));
		Engine.Wait(1.5f);
		Assert.True(Play.Shows(final));
		Engine.Wait(19f);
		Assert.True(Play.Shows("image Tadpole_Menu_EnterScore"));
	}

	[Fact]
	public void Job08_HighScoreEntrySavesTheTypedNameIntoTheTopThree()
	{
		GameOver();
		PlayerPrefs.SetString("Name 1", "Bob");
		// Bob's 5 outranks this run's 1, so the typed name goes to slot 2.
		PlayerPrefs.SetInt("HighScore 1", 5);
		Engine.Press(KeyCode.Space, 0f);
		Engine.Frame();
		Assert.True(Play.Shows("label Bob"));
		Assert.True(Play.Shows("field NameField: Player"));
		EnterNameAndPress("Ann", KeyCode.Return);
		Assert.Equal("Ann", PlayerPrefs.GetString("Name 2"));
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore 2"));
		Engine.Frame();
		Assert.True(Play.Shows("image Tadpole_Menu_EndCredits"));
	}

	[Fact]
	public void HighScoreEntryWithAnEmptyNameSavesNothingAndTheEnterButtonSaves()
	{
		NameEntry();
		// An empty name saves nothing, yet Space still moves on to the credits and the name field
		// goes away.
		EnterNameAndPress("", KeyCode.Space);
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore 1"));
		Engine.Frame();
		Assert.True(Play.Shows("image Tadpole_Menu_EndCredits"));
		Assert.DoesNotContain(Engine.screen, s => s.StartsWith("field NameField"));
		NameEntry();
		EnterNameAndPress("", KeyCode.Return);
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore 1"));
		NameEntry();
		// The Enter button saves the untouched default name, and then MainMenuScene is the last
		// scene loaded.
		Engine.Click("Enter");
		Assert.Equal("Player", PlayerPrefs.GetString("Name 1"));
		Assert.Equal(new[] { "MainMenuScene" }, Engine.loadedScenes.GetRange(Engine.loadedScenes.Count - 1, 1));
	}

	[Fact]
	public void Job09_CreditsLinksOpenTheirAddressesAndSpaceReturnsToTheTitle()
	{
		GameOver();
		Play.Game.SetCurrentGameState(GameState.CREDITS);
		Engine.Frame();
		foreach (string button in new[] { "ComicLink", "StudioLink", "TwitterShare", "FacebookShare", "NewsletterSignup" })
			Engine.Click(button);
		// The run scored 1, which appears form-encoded in the share texts; each button adds one
		// address, in click order.
		Assert.Equal("http://comic.example/", Engine.urls[0]);
		Assert.Equal("http://www.studio.example/", Engine.urls[1]);
		Assert.Equal("http://www.twitter.com/?status=I+scored+1+in+the+Tadpole+Treble+Demo.", Engine.urls[2]);
		Assert.EndsWith("&description=I+scored+1+in+the+Tadpole+Trable+Demo", Engine.urls[3]);
		Assert.Equal("http://newsletter.example/signup", Engine.urls[4]);
		Engine.Press(KeyCode.Space, 0f);
		Engine.Frame();
		Assert.True(Play.Shows("image Tadpole_Menu_Title"));
	}

	[Fact]
	public void SetGameOverWithAClearedLevelKeepsTheOpenLeaderboard()
	{
		NameEntry();
		// Reporting a cleared level while the leaderboard is open must not leave the entry screen.
		Play.Game.SetGameOver(true, true);
		Engine.Frame();
		Assert.True(Play.Game.IsLevelCleared());
		Assert.True(Play.Shows("image Tadpole_Menu_EnterScore"));
	}
}

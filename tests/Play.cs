using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts a test from a clean engine, empty PlayerPrefs and fresh singletons, with the example's
/// scenes, and takes it where the player would be.
/// </summary>
static class Play
{
	public static void Reset()
	{
		Engine.Reset(Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
		typeof(GameManagerScript).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		typeof(GameScoreManager).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		Scenes.Register();
	}

	public static void Scene(string name)
	{
		Reset();
		Engine.Start(name);
		Engine.Frame();
	}

	/// <summary>From the map screen into the level: the camera's sweep, then a key starts the run.</summary>
	public static BatonMovement Level()
	{
		Scene("MainMenuScene");
		Game.SetCurrentGameState(GameState.MAPSCREEN);
		Engine.Press(KeyCode.Space, 0f);
		Engine.Wait(15f);
		Engine.Press(KeyCode.Return, 0f);
		return Find<BatonMovement>("Baton");
	}

	/// <summary>Into the level, past the obstacles that push the baton up to lane 6, and down into lane 5 again.</summary>
	public static BatonMovement PastTheObstacles()
	{
		BatonMovement baton = Level();
		Until(baton, 6100f);
		Engine.Press(KeyCode.DownArrow, 0f);
		return baton;
	}

	public static GameManagerScript Game
	{
		get { return GameManagerScript.GetInstance(); }
	}

	public static GameScoreManager Score
	{
		get { return GameScoreManager.GetInstance(); }
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>Whether the last frame drew this, as the example prints it (an alpha may follow).</summary>
	public static bool Shows(string drawn)
	{
		return Engine.screen.Exists(s => s == drawn || s.StartsWith(drawn + " (alpha"));
	}

	/// <summary>The text of a HUD label or the name of a HUD texture.</summary>
	public static string Hud(string name)
	{
		string shown = Engine.Hud().Find(s => s.StartsWith(name + ": "));
		return shown == null ? null : shown.Substring(name.Length + 2);
	}

	/// <summary>A value that the code keeps private and shows nowhere else.</summary>
	public static object Private(object target, string field)
	{
		return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	/// <summary>Runs frames until the baton's x reaches x, failing after a minute of game time.</summary>
	public static void Until(BatonMovement baton, float x)
	{
		for (int frame = 0; baton.transform.position.x < x; frame++)
		{
			Assert.True(frame < 3000, "the baton stopped at " + baton.transform.position.x);
			Engine.Frame();
		}
	}
}

using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts a test from a clean engine, empty PlayerPrefs and fresh singletons, with the example's
/// scenes, and takes it where the player would be.
/// </summary>
static class Play
{
	public static void Scene(string name)
	{
		Engine.Reset(Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
		typeof(GameManagerScript).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		typeof(GameScoreManager).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		Scenes.Register();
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

	/// <summary>A value that the code keeps private and shows nowhere else.</summary>
	public static object Private(object target, string field)
	{
		return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	/// <summary>Runs frames until the baton's x reaches x.</summary>
	public static void Until(BatonMovement baton, float x)
	{
		while (baton.transform.position.x < x)
			Engine.Frame();
	}
}

/*
 * Registers each scene's builder with Engine by name; when Engine loads a scene it calls that
 * builder, which creates the scene's objects through Make and sets the inspector fields that their
 * scripts read. The layout helpers position objects in world units, using the lane heights in
 * Lanes for anything the baton must meet. Box, Animate, Clip and Texture attach colliders, sprite
 * animations and named assets. The host prints those asset names when sounds play or the HUD shows
 * a texture.
 */
using UnityEngine;

/// <summary>
/// The scenes that the game loads by name, built with the objects and inspector values that its
/// scripts find or read.
/// </summary>
public static class Scenes
{
	/// <summary>The level that GameManagerScript loads on top of the menu.</summary>
	public const string Level = "Tadpole Treble Demo V.01";

	/// <summary>Lane heights of the staff, lowest first.</summary>
	public static readonly float[] Lanes = { 100f, 130f, 160f, 190f, 220f, 250f, 280f, 310f, 340f, 370f, 400f, 430f };

	/// <summary>
	/// The order of registration fixes each scene's index, which Engine passes to OnLevelWasLoaded:
	/// MainMenuScene 0, the level 1, HighScoreScene 2, GameOverScene 3 and OurProject 4.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("MainMenuScene", MainMenu);
		Engine.AddScene(Level, PlayLevel);
		Engine.AddScene("HighScoreScene", HighScores);
		Engine.AddScene("GameOverScene", GameOver);
		Engine.AddScene("OurProject", FirstPart);
	}

	static void MainMenu()
	{
		MainMenuScript menu = Make("MainMenu", 0f, 0f).AddComponent<MainMenuScript>();
		menu.DScoreLevel = 20f;
		menu.CScoreLevel = 50f;
		menu.BScoreLevel = 100f;
		menu.AScoreLevel = 200f;
		menu.SScoreLevel = 300f;
	}

	static void PlayLevel()
	{
		// The baton starts at Lanes[5], which is 250; currentStaffYIndex below must name the same
		// lane.
		GameObject baton = Make("Baton", 0f, Lanes[5]);
		BatonMovement movement = baton.AddComponent<BatonMovement>();
		movement.forwardVelocity = 1000f;
		movement.staffPositionsY = Lanes;
		movement.currentStaffYIndex = 5;
		movement.currentHP = 4;
		movement.maxHP = 4;
		movement.initialJumpVelocity = 400f;
		movement.jumpAirDecelration = 1600f;
		movement.jumpWaterDeceleration = 1600f;
		movement.buttonCheckTime = 0.3f;
		movement.batonHit = Clip("baton_hit");
		movement.batonLifeDown = Clip("baton_life_down");
		movement.batonTailSmack = Clip("baton_tail_smack");
		movement.batonAccent = Clip("baton_accent");
		movement.batonDead = Clip("baton_dead");
		movement.LevelCompleted = Clip("level_completed");
		// One clip per lane, so lane_note_0 to lane_note_11 for the twelve lanes.
		movement.LaneAudio = new AudioClip[Lanes.Length];
		for (int i = 0; i < Lanes.Length; i++)
			movement.LaneAudio[i] = Clip("lane_note_" + i);
		movement.ClefFx = (GameObject)Resources.Load("Fx/FxClef");
		Animate(baton, null, "Baton_Hit", 0.5f, "Baton_Jump", 1f, "Baton_Tailsmack", 0.3f);
		// The baton's box is solid, but its Rigidbody lets Engine raise trigger events between it
		// and the trigger boxes of rocks, pickups and obstacles, none of which carry a Rigidbody.
		Box(baton, 40f, 20f, false);
		baton.AddComponent<Rigidbody>();
		baton.AddComponent<AudioSource>();

		GameObject lifeBar = Make("Level Life Bar", 0f, 0f);
		lifeBar.AddComponent<GUITexture>();
		HealthBarManager health = lifeBar.AddComponent<HealthBarManager>();
		// Five textures, health_0 to health_4.
		health.healthGUI = new Texture2D[5];
		for (int i = 0; i < 5; i++)
			health.healthGUI[i] = Texture("health_" + i);
		health.EmptyHealth = Texture("health_empty");

		GameObject camera = Make("Main Camera", 300f, 300f);
		FollowObject follow = camera.AddComponent<FollowObject>();
		follow.followTarget = baton;
		follow.followOffset = 300f;

		Make("Level_Root", 0f, 0f).AddComponent<LevelManager>().LevelTimeSec = 60f;

		// Parented to the camera so the background layers move with it.
		BackGroundManager backgrounds = Make("Backgrounds", 300f, 300f, camera).AddComponent<BackGroundManager>();
		backgrounds.backgroundWidth = 1024;
		backgrounds.Layer1BGs = Panels("Layer1", 3);
		backgrounds.Layer2BGs = Panels("Layer2", 2);
		backgrounds.Layer3BGs = Panels("Layer3", 2);
		backgrounds.Layer4BGs = Panels("Layer4", 2);

		// The two water tiles sit at x 0 and 1024 under this container.
		GameObject water = Make("WaterContainer", 0f, 80f);
		water.AddComponent<WaterFXScript>();
		for (int i = 0; i < 2; i++)
			Animate(Make("Water " + i, i * 1024f, 80f, water), "Water_Idle", "Water_Idle", 1f, "Water_ripple", 0.5f);

		Make("Level Score", 0f, 0f).AddComponent<GUIText>();
		Make("Level Score Multiplyer", 0f, 0f).AddComponent<GUIText>();
		Make("Level Score Streak", 0f, 0f).AddComponent<GUIText>();

		GameObject music = Make("Level Music", 0f, 0f);
		music.AddComponent<AudioSource>().clip = Clip("level_music");
		music.AddComponent<AudioScript>();

		// Along the lanes at the baton's speed of 1000 a second, from its start in lane 5.
		Rock(1000f, 3);
		Rock(2000f, 5);
		// The accent box spans x 2800 to 3200 in lane 5.
		Box(Make("Accent", 3000f, Lanes[5]), 400f, 20f, true);
		Rock(3600f, 5);
		Rock(4500f, 3);
		Box(Make("Upper Obstacle", 5000f, 340f), 100f, 200f, true);
		Box(Make("Lower Obstacle", 6000f, 160f), 100f, 200f, true);
		Pickup("Treble Clef", 7000f, 40f, 20f).tag = "Clef";
		Pickup("Food", 8000f, 40f, 20f);
		// Spawned at 12000 and moving back at 400 a second, so it closes on the baton faster than
		// the fixed layout does.
		Pickup("Tadpole", 12000f, 40f, 20f).AddComponent<SimpleMovement>().forwardVelocity = -400f;
		// Spans x 10000 to 12000 and y 50 to 450, covering every lane from 100 to 430.
		Pickup("Bonus Area", 11000f, 2000f, 400f).AddComponent<BonusAreaScript>();
		Animate(Make("Seaweed", 4000f, 60f), "Sway", "Sway", 2f).gameObject.AddComponent<RandomAnimStartTime>();
		// Its height of 1000 about y 250 covers every lane, so the baton meets it whichever lane
		// it is in.
		Box(Make("Level End", 14000f, 250f), 100f, 1000f, true).gameObject.tag = "LevelEnd";
	}

	/// <summary>A rock in a lane, with its score trigger over the lanes above it.</summary>
	static void Rock(float x, int lane)
	{
		GameObject rock = Make("Level Rock", x, Lanes[lane]);
		// The rock's own box covers its lane by 10 either way. For lane 3, at 190, the rock spans
		// 180 to 200 and the trigger above it spans 210 to 410.
		Box(rock, 40f, 20f, true);
		Animate(rock, null, "GlowAnimation", 0.5f);
		GameObject trigger = Make("Score Trigger", x, Lanes[lane] + 120f, rock);
		Box(trigger, 40f, 200f, true);
		trigger.AddComponent<RockBehavior>();
	}

	static GameObject Pickup(string name, float x, float width, float height)
	{
		GameObject pickup = Make(name, x, Lanes[5]);
		Box(pickup, width, height, true);
		pickup.AddComponent<Renderer>();
		// The clip is named from the object's name, lower-cased with underscores: "Treble Clef"
		// gives treble_clef.
		pickup.AddComponent<AudioSource>().clip = Clip(name.ToLowerInvariant().Replace(' ', '_'));
		return pickup;
	}

	/// <summary>
	/// Panel i sits at -1000 + 1019 * i. Three panels give -1000, 19 and 1038.
	/// </summary>
	static GameObject[] Panels(string layer, int count)
	{
		GameObject[] panels = new GameObject[count];
		for (int i = 0; i < count; i++)
			panels[i] = Make(layer + " Panel " + i, -1000f + i * 1019f, 300f);
		return panels;
	}

	static void HighScores()
	{
		Make("HighScores", 0f, 0f).AddComponent<HighScoreScript>();
		for (int i = 1; i <= 10; i++)
			Make("Score" + i, 0f, 0f).AddComponent<GUIText>();
	}

	static void GameOver()
	{
		Make("GameOver", 0f, 0f).AddComponent<GameOverScript>();
	}

	/// <summary>The first part's prototype scene: its score, health bar, scroller, follower and music.</summary>
	static void FirstPart()
	{
		GameObject player = Make("Player", 0f, 300f);
		GameObject label = Make("Score", 0f, 0f);
		label.AddComponent<GUIText>();
		Score_Manager score = label.AddComponent<Score_Manager>();
		score.baseMultiplier = 1;
		score.bonusScore = 500;
		GameObject bar = Make("Health Bar", 0f, 0f);
		bar.AddComponent<GUITexture>();
		bar.AddComponent<Health_Bar_Manager>().healthGUI = new[] { Texture("health_0"), Texture("health_1"), Texture("health_2") };
		GameObject camera = Make("Main Camera", 0f, 300f);
		camera.AddComponent<Follow_Object_X>().followTarget = player;
		BackgroundScroller scroller = camera.AddComponent<BackgroundScroller>();
		// Panels are 1920 apart, at -1230, 690 and 2610.
		scroller.background = new[] { Make("Panel 0", -1230f, 300f), Make("Panel 1", 690f, 300f), Make("Panel 2", 2610f, 300f) };
		scroller.currentSwapPosition = 2;
		GameObject music = Make("Music", 0f, 0f);
		music.AddComponent<AudioSource>().clip = Clip("prototype_music");
		music.AddComponent<Audio_Script>();
		GameObject time = Make("Music Time", 0f, 0f);
		time.AddComponent<GUIText>();
		time.AddComponent<WatchLabel>().watchObject = music;
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static Collider Box(GameObject go, float width, float height, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		// A depth of 100 lets boxes that all lie at z 0 overlap in Engine's test on all three
		// axes.
		box.size = new Vector3(width, height, 100f);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>Clips as pairs of name and length in seconds.</summary>
	static exSpriteAnimation Animate(GameObject go, string defaultClip, params object[] clips)
	{
		// The clips array alternates names and lengths. Each length must be a boxed float such as
		// 1f, because an int or a double fails the unboxing cast. With an odd count, the last item
		// is dropped by the integer division.
		exSpriteAnimation anim = go.AddComponent<exSpriteAnimation>();
		anim.defaultAnimation = defaultClip;
		anim.animations = new string[clips.Length / 2];
		anim.lengths = new float[clips.Length / 2];
		for (int i = 0; i < clips.Length / 2; i++)
		{
			anim.animations[i] = (string)clips[2 * i];
			anim.lengths[i] = (float)clips[2 * i + 1];
		}
		return anim;
	}

	static AudioClip Clip(string name)
	{
		// Only the name is set; it is what Engine.sounds records when the clip plays.
		return new AudioClip { name = name };
	}

	static Texture2D Texture(string name)
	{
		// Engine.Hud shows this name for a GUITexture that holds the texture.
		return new Texture2D { name = name };
	}
}

/*
 * Runs the menus and screen flow as a singleton state machine: UpdateGame is meant to be polled
 * each frame and switches on CurrentState to react to keys and timers, while OnGui draws the
 * current background, the fades, the loading screen, the leaderboard and each screen's buttons.
 * InitGame has to run before either of them, because it loads every texture, font and clip,
 * creates the music player object and needs a scene object named MainMenu. The two loops share
 * state: UpdateGame starts a fade by setting bFadeBgIn or bFadeBgOut with a start time, and OnGui
 * ends the fade after one second by clearing the flag, which is what several screen changes wait
 * for. Results enter through the public SetGameOver and SetCurrentGameState and are read back
 * through IsGameOver and IsLevelCleared.
 */
using UnityEngine;

public class GameManagerScript // our game manager is actually a State Machine.  All our menus are different states that we use to determine what to draw and when.
{
    /// <summary>
    /// Lazily created by GetInstance; the private constructor leaves that as the only way to obtain
    /// an instance.
    /// </summary>
    static GameManagerScript _instance;

	private GameState CurrentState; //What state are we in.
	private bool bGameOver = false; //Is the game currently Over
	private bool bPlayingGame = false; //Is the game currently being played?
	private bool bLeaderboard = false;  //Are we on the leaderboard page?
	private bool bLevelCleared = false; // Have we cleared the level?
	public bool bStopBackground = false; // Do we want the background to stop scrolling?
	private int CurrentLevel = 1; // which level are we on.
	/// <summary>
	/// Reset to zero by InitGame, counted up by OnGui on the level-cleared screen, and set to
	/// GameScore on the credits screen, where it fills the share messages.
	/// </summary>
	private float LevelScore = 0;  // Used to lerp our score at the end of a level.
	/// <summary>
	/// InitGame sets this back to true, so a cleared level leads to score entry or credits rather
	/// than GotoNextLevel unless something changes it afterwards.
	/// </summary>
	public bool bDemoMode = true; //What Build Are we currently working on.

	/// <summary>
	/// Set by the pause, high-score, level-cleared and credits screens, and cleared when leaving
	/// for play or the title.
	/// </summary>
	public bool bGamePaused = false; //Is the Game paused.

    private float MAXFADETIME = 2.0f; //How long is the max fade in/out time.
	private GameManagerScript()
	{}
	//a static method that retrieves the singleton instance of the Game class
	public static GameManagerScript GetInstance()
	{
		// The instance is a plain C# object held in a static field rather than a Unity object, so
		// it outlives scene loads such as the reloads of MainMenuScene.
		if(_instance == null)
		{
		    _instance = new GameManagerScript();
        }
	    return _instance;
	}

	/// <summary>
	/// Puts every flag back to its start value, loads all art and audio from Resources and builds
	/// the objects the states use; CurrentState is not set here and keeps whatever value it had.
	/// </summary>
	public void InitGame()
	{
	    //Set Initial Game State.
	    LevelLoaded = false;
	    isLevelReady = false;
	    bChangingScreens = false;
	    bFadeMusic = false;
		bGameOver  = false;
		bPlayingGame = false;  
		bGamePaused = false;
		PlayerName = "Player";

		bLevelCleared = false;

		CurrentLevel = 1;

		LevelScore = 0;

		bTimerSet = false;

		bDemoMode = true;

		fadeTimerStart = 0;

		// -1 marks that no fade-out has started; the two splash screens test for it so that each
		// starts its fade-out once.
		BGStartOutFadeTime = -1;

		bStopBackground = false;

	    // Opaque white, so GUI drawing is untinted and fully visible until a fade changes the
	    // alpha.
	    fadeColor = new Color(1f, 1f, 1f, 1f);


        //Load Our Textures
	    SplashBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_IntroSplash");
	    TitleBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_Title");
	    BradaNoBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_BradaNo");
	    IntroBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_HowTo");
	    MapBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_MapSelect");
	    PauseBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_Pause");
	    GameOverBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_GameOver");
        LoadingBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_LevelLoad");
	    LevelClearedBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_StageClear");
        CreditsBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_EndCredits");
        HighScoreBackGround = (Texture2D)Resources.Load("Images/Tadpole_Menu_EnterScore");
	    ClefTexture = (Texture2D)Resources.Load("Images/clef");
	    Stage1Icon = (Texture2D)Resources.Load("Button Images/TTStageIcon01");
	    // OnGui indexes GameSkin.customStyles from 0 to 5 for the map and credits buttons, so the
	    // skin needs at least six custom styles.
	    GameSkin = (GUISkin) Resources.Load("Tadpole Skin");

	    // GameObject.Find returns null when no active object has this name, so the next line needs
	    // a MainMenu object in the scene; PLAYGAME removes this listener again.
	    GameObject MenuCamera = GameObject.Find("MainMenu");
	    MenuCamera.AddComponent<AudioListener>();

	    // A new empty object carries the one AudioSource used for menu music; UpdateGame fetches
	    // the component with GetComponent each time it needs it.
	    AudioPlayer = new GameObject();
	    AudioPlayer.AddComponent<AudioSource>();
	    TitleScreenClip = (AudioClip)Resources.Load("Sounds/Music/MapFinal");
	    SplashScreenClip = (AudioClip)Resources.Load("Sounds/Music/Tadpole_Treble_Demo_Intro");
        MapScreenClip = (AudioClip)Resources.Load("Sounds/Music/");
	    LevelCompleted = (AudioClip)Resources.Load("Sounds/Music/MapFinal");

	    LevelClearStyle = new GUIStyle();
        LevelClearStyle.font = (Font)Resources.Load("Fonts/TadpoleTreble");
	    LevelClearStyle.fontSize = 60;

    }
    /// <summary>
    /// Stores both flags and picks a result screen only when the game is over: a loss goes to
    /// GAMEOVER, and a clear goes to LEVELCLEARED unless the high-score table is showing, in which
    /// case the state stays as it was. With isGameOver false only the flags change. Both result
    /// screens clear bPlayingGame, so a later switch to PLAYGAME loads the level again.
    /// </summary>
    public void SetGameOver(bool isGameOver, bool levelCleared)
	{
	    bGameOver = isGameOver;
	    bLevelCleared = levelCleared;
        if (isGameOver && !levelCleared)
	    {
            CurrentState = GameState.GAMEOVER;
	        bPlayingGame = false;
	    }
	    else if (isGameOver && !bLeaderboard)
	    {
            if (levelCleared)
	        {
                CurrentState = GameState.LEVELCLEARED;
	            bPlayingGame = false;
	        }
        }
        
    }

    /// <summary>
    /// Switches immediately with no fade-out; the new case still runs its own entry step on the
    /// next UpdateGame because its background differs.
    /// </summary>
    public void SetCurrentGameState( GameState state )
    {
        CurrentState = state;
    }

    public bool IsGameOver()
    {
        return bGameOver;
    }

    public bool IsLevelCleared()
    {
        return bLevelCleared;
    }

    //This is the main game loop, it's states are changed either by the user pressing a button or a game state being set for a game over.
    public void UpdateGame()
	{

        // Each case detects its first frame by comparing BackGround with its own texture, as there
        // is no separate entered-state flag; assigning the texture there also tells OnGui what to
        // draw.
        switch( CurrentState )
        {
            case GameState.SPLASHSCREEN:

                if (BackGround != SplashBackGround)
                {
                    // Timeline from startTime: OnGui fades in over 1 s and sets BGStartOutFadeTime
                    // back to -1 when done, the fade-out below starts at 2.75 s and ends at 3.75
                    // s, and the state moves on at 4 s.
                    BGStartFadeTime = Time.time;
                    startTime = Time.time;
                    BackGround = SplashBackGround;
                    Debug.Log("AudioPlayer is " + AudioPlayer);
                    AudioPlayer.GetComponent<AudioSource>().clip = SplashScreenClip;
                    AudioPlayer.GetComponent<AudioSource>().Play();
                    bFadeBgIn = true;
                    bFadeBgOut = false;
                    Debug.Log("FADE IN");
                }
                // The -1 test keeps this from restarting the fade-out on every frame after 2.75 s.
                if (Time.time >= startTime + 2.75f && BGStartOutFadeTime == -1)
                {
                    Debug.Log("FADE OUT");
                    BGStartOutFadeTime = Time.time;
                    bFadeBgIn = false;
                    bFadeBgOut = true;
                }
                if (Time.time >= startTime + 4f)
                {
                    CurrentState = GameState.BRADANOSCREEN;
                }
                break;


            case GameState.BRADANOSCREEN:
                // Same timing as the splash screen while the splash music keeps playing; its
                // fade-out test passes again only because OnGui reset BGStartOutFadeTime to -1
                // when this fade-in finished.
                if (BackGround != BradaNoBackGround)
                {
                    Debug.Log("FADE IN");
                   
                    BGStartFadeTime = Time.time;
                    startTime = Time.time;
                    BackGround = BradaNoBackGround;
                    bFadeBgIn = true;
                    bFadeBgOut = false;
                }

                if (Time.time >= startTime + 2.75f && BGStartOutFadeTime == -1)
                {
                    Debug.Log("FADE OUT");
                    BGStartOutFadeTime = Time.time;
                    bFadeBgIn = false;
                    bFadeBgOut = true;
                }
                if (Time.time >= startTime + 4f)
                {
                    CurrentState = GameState.TITLESCREEN;
                }

                break;

            case GameState.TITLESCREEN:
                if (BackGround != TitleBackGround)
                {
                    BGStartFadeTime = Time.time;
                    bFadeBgIn = true;
                    bFadeBgOut = false;
                    BackGround = TitleBackGround;
                    // Starts the music only when nothing is playing, so arriving from the splash
                    // screens continues the clip already playing.
                    if (!AudioPlayer.GetComponent<AudioSource>().isPlaying)
                    {
                        AudioPlayer.GetComponent<AudioSource>().clip = SplashScreenClip;
                        AudioPlayer.GetComponent<AudioSource>().Play();
                    }
                }

                // Space does not switch at once: it starts a one-second fade-out and keeps the
                // target in NextState.
                if (Input.GetKeyDown(KeyCode.Space))
                {                    
                    bChangingScreens = true;
                    BGStartOutFadeTime = Time.time;
                    bFadeBgIn = false;
                    bFadeBgOut = true;
                    NextState = GameState.INTROSCREEN;
                }
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    // Quits the built player; in the editor this call does nothing.
                    Application.Quit();
                }


                // OnGui clears bFadeBgOut when the fade-out reaches t >= 1, so the switch happens
                // about one second after the key press and only while OnGui is being called.
                if (bChangingScreens && bFadeBgOut == false)
                {
                    bChangingScreens = false;
                    CurrentState = NextState;
                }

                break;

            case GameState.INTROSCREEN:
                // Does not touch bFadeBgOut; the title screen waits for its fade-out to end before
                // coming here, and the map screen never sets it.
                if (BackGround != IntroBackGround)
                {
                    BGStartFadeTime = Time.time;
                    bFadeBgIn = true;
                    BackGround = IntroBackGround;
                }


                if (Input.GetKeyDown(KeyCode.Space))
                {
                    bChangingScreens = true;
                    BGStartOutFadeTime = Time.time;
                    bFadeBgIn = false;
                    bFadeBgOut = true;
                    NextState = GameState.MAPSCREEN;
                }

                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    bChangingScreens = true;
                    BGStartOutFadeTime = Time.time;
                    bFadeBgIn = false;
                    bFadeBgOut = true;
                    // Escape goes back to the title with the same fade-out handshake.
                    NextState = GameState.TITLESCREEN;
                }

                if (bChangingScreens && bFadeBgOut == false)
                {
                    bChangingScreens = false;
                    CurrentState = NextState;
                }
                break;


            case GameState.MAPSCREEN:
                // Entering the map starts a music fade and a clip swap; leaving by key or by the
                // button OnGui draws has no fade-out.
                if (BackGround != MapBackGround)
                {
                    BGStartFadeTime = Time.time;
                    bFadeBgIn = true;
                    bFadeMusic = true;
                    fadeTimerStart = Time.time;
                    BackGround = MapBackGround;
                }

                if (bFadeMusic && AudioPlayer.GetComponent<AudioSource>().volume > 0)
                {
                    // Dividing by 0.1 makes the volume fall from 1 to 0 in a tenth of a second:
                    // 0.05 s after entry t is 0.5 and the volume 0.5, and Mathf.Lerp clamps t
                    // above 1 to give 0.
                    float t = (Time.time - fadeTimerStart) / 0.1f;
                    AudioPlayer.GetComponent<AudioSource>().volume = Mathf.Lerp(1f, 0f, t);
                }
                else if (bFadeMusic && AudioPlayer.GetComponent<AudioSource>().volume <= 0)
                {
                    // Once silent, the volume goes back to full before the new clip starts, and
                    // clearing bFadeMusic makes this run once per visit.
                    AudioPlayer.GetComponent<AudioSource>().volume = 1.0f;
                    AudioPlayer.GetComponent<AudioSource>().clip = TitleScreenClip;
                    AudioPlayer.GetComponent<AudioSource>().Play();
                    bFadeMusic = false;
                }
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    CurrentState = GameState.PLAYGAME;
                }

                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    CurrentState = GameState.INTROSCREEN;
                }

                break;

            case GameState.PLAYGAME:
                // bPlayingGame marks that the level has been started, so this branch runs once per
                // start.
                if (!bPlayingGame)
                {
                    GameObject MenuCamera = GameObject.Find("MainMenu");
                    Object.Destroy(MenuCamera.GetComponent<AudioListener>());

                    // The BlackBackGround object is destroyed only when present, so its absence is
                    // not an error.
                    GameObject fader = GameObject.Find("BlackBackGround");
                    if (fader != null)
                    {
                        Object.Destroy(fader);
                    }
                    bPlayingGame = true;
                    // The level scene is added to the current scene rather than replacing it;
                    // while it loads, Application.isLoadingLevel is true and OnGui shows the
                    // loading texture.
                    Application.LoadLevelAdditive("Tadpole Treble Demo V.01");
                    // Destroying the music object stops the map music with it.
                    Object.Destroy(AudioPlayer);
                }
                else
                {
                    if (Input.GetKeyDown(KeyCode.Escape))
                    {
                        CurrentState = GameState.PAUSEGAME;
                        bGamePaused = true;

                    }
                    if (Input.GetKeyDown(KeyCode.F4))
                    {
                        // F4 toggles slow motion at one tenth speed; any timeScale other than
                        // exactly 1 counts as slowed and goes back to 1.
                        if (Time.timeScale == 1)
                        {
                            Time.timeScale = 0.1f;
                        }
                        else
                        {
                            Time.timeScale = 1;

                        }

                    }
                }

                // isLevelReady is set by LoadTextures when the camera sweep finishes; OnGui then
                // shows a prompt until any key sets LevelLoaded and removes the loading overlay.
                if (Input.anyKeyDown && !LevelLoaded && isLevelReady)
                {
                    LevelLoaded = true;
                }

                break;


            case GameState.PAUSEGAME:
                // Only the background changes on entry; OnGui draws it because the state is not
                // PLAYGAME.
                if (BackGround != PauseBackGround)
                {
                    BackGround = PauseBackGround;
                }

                // PauseGame is called every frame while paused; Space resumes play and the level
                // timer.
                GameObject LevelRoot = GameObject.Find("Level_Root");
                if (LevelRoot)
                {
                    LevelRoot.GetComponent<LevelManager>().PauseGame();
                }
                // Returning to PLAYGAME keeps bPlayingGame true, so the level is not loaded again.
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    CurrentState = GameState.PLAYGAME;
                    bGamePaused = false;

                    if (LevelRoot)
                    {
                        LevelRoot.GetComponent<LevelManager>().UnPauseGame();
                    }
                }

                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    // Escape abandons the level by reloading the menu scene and going back to the
                    // title.
                    Application.LoadLevel("MainMenuScene");
                    CurrentState = GameState.TITLESCREEN;
                    bGamePaused = false;
                }
                // R restarts: the menu scene is reloaded, and clearing bPlayingGame makes the
                // PLAYGAME case run its one-time setup again, loading the level afresh.
                if (Input.GetKeyDown(KeyCode.R))
                {
                    Application.LoadLevel("MainMenuScene");
                    CurrentState = GameState.PLAYGAME;
                    bPlayingGame = false;
                    bGamePaused = false;
                }
                break;

            case GameState.GAMEOVER:
			    // Logged on every frame while this state lasts.
			    Debug.LogWarning("GameOver State");
			    if ( BackGround != GameOverBackGround)
                {
                    BackGround = GameOverBackGround;
                }

                if (Input.GetKeyDown(KeyCode.Space))
                {
                    // Only a score that qualifies for the table leads to name entry; otherwise
                    // play goes straight to the credits.
                    if (GameScoreManager.GetInstance().CheckForHighScore())
                    {
                        CurrentState = GameState.SETTINGHIGHSCORE;
                    }
                    else
                    {
                        CurrentState = GameState.CREDITS;
                    }
                }
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.LoadLevel("MainMenuScene");
                    CurrentState = GameState.TITLESCREEN;
                    bGamePaused = false;
                }
                // Same quit and restart keys as the pause screen.
                if (Input.GetKeyDown(KeyCode.R))
                {
                    Application.LoadLevel("MainMenuScene");
                    CurrentState = GameState.PLAYGAME;
                    bPlayingGame = false;
                    bGamePaused = false;
                }



                break;

            case GameState.SETTINGHIGHSCORE:
			    // Both flags are set on every frame here; bLeaderboard makes OnGui draw the table
			    // and name field, and it keeps SetGameOver from switching to LEVELCLEARED while
			    // the table is up.
			    bGamePaused = true;
                bLeaderboard = true;
			 if ( BackGround != HighScoreBackGround)
                {
                    BackGround = HighScoreBackGround;
                }
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Space) || (Event.current.isKey && Event.current.keyCode == KeyCode.Return))
                {
                    bLeaderboard = false;
				    // An empty or null name skips saving the score but still moves on to the
				    // credits.
				    if (!string.IsNullOrEmpty(PlayerName))
                    {
                        GameScoreManager.GetInstance().SetHighScore(PlayerName);
				        Debug.LogWarning("Player name is " + PlayerName);
				    }
                    CurrentState = GameState.CREDITS;
                }

                break;

            case GameState.LEVELCLEARED:
                bGamePaused = true;
                bLevelCleared = true;
                // bTimerSet keeps later frames from moving timerStart, so the 20 s timeout and
                // OnGui's score count-up both measure from the first frame in this state.
                if (!bTimerSet)
                {
                    bTimerSet = true;
                    timerStart = Time.time;
				    
                }
                if (BackGround != LevelClearedBackGround)
                {
                    BackGround = LevelClearedBackGround;
                }



                // Leaves after 20 s or on Space, whichever comes first; clearing bTimerSet lets a
                // later level-clear start a fresh timer.
                if ((Time.time > timerStart + 20f) || Input.GetKeyDown(KeyCode.Space))
                {
                    bTimerSet = false;
                    if (bDemoMode)
                    {
                        if (GameScoreManager.GetInstance().CheckForHighScore())
                        {
                            CurrentState = GameState.SETTINGHIGHSCORE;
                        }
                        else
                        {
                            CurrentState = GameState.CREDITS;
                        }
                    }
                    else
                    {
                        GotoNextLevel();
                    }
                    
                }
             
                break;

            case GameState.CREDITS:
                bGamePaused = true;
                if (BackGround != CreditsBackGround)
                {
                    BackGround = CreditsBackGround;
                }

                // Space reloads the menu scene and returns to the title.
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    Application.LoadLevel("MainMenuScene");
                    CurrentState = GameState.TITLESCREEN;
                    bGamePaused = false;
                
                }

                break;

            default:
                break;



        }
    }




    /// <summary>
    /// Created in InitGame and destroyed when play starts.
    /// </summary>
    private GameObject AudioPlayer;
    public AudioClip SplashScreenClip;
    public AudioClip TitleScreenClip;
    public AudioClip MapScreenClip;
    public AudioClip LevelCompleted;

  
    //Since Unity 3d takes so f***ing long to load  a level, we use this to preload textures to avoid any confusion.
    private void LoadTextures()
    {

        // Does nothing until an object named Main Camera exists. Each call moves that camera right
        // by 10000 * Time.deltaTime with its FollowObject component disabled; at 60 frames a
        // second that is about 167 units a call, so starting from x = 0 it takes roughly 870 calls
        // to pass 145000, when the level is marked ready and FollowObject is enabled again.
        GameObject mainCamera = GameObject.Find("Main Camera");
        if (mainCamera != null)
        {
            PreLoadFx();
            Vector3 mainCamPos = mainCamera.transform.position;
            mainCamera.transform.position = new Vector3(mainCamPos.x + 10000*Time.deltaTime, mainCamPos.y, mainCamPos.z);
            // The camera must carry a FollowObject component, since the next line uses it without
            // a null check.
            FollowObject followObject = mainCamera.GetComponent<FollowObject>();
            followObject.enabled = false;
            // After this, OnGui stops calling LoadTextures and shows the continue prompt instead.
            if (mainCamera.transform.position.x > 145000)
            {
                isLevelReady = true;
                followObject.enabled = true;

            }
        }
    }

    private void PreLoadFx()
    {
        // The body runs once per instance: isFxLoaded is set here and cleared nowhere in this
        // class, not even by InitGame. It needs objects named Level Rock and Baton with
        // exSpriteAnimation and BatonMovement components, and an FxClef prefab under Resources/Fx,
        // whose new copy is left in the scene.
        if (!isFxLoaded)
        {
            GameObject rock = GameObject.Find("Level Rock");
            rock.GetComponent<exSpriteAnimation>().Play("GlowAnimation");
            GameObject baton = GameObject.Find("Baton");
            baton.GetComponent<BatonMovement>().playAccentFx();
            Object.Instantiate(Resources.Load("Fx/FxClef"));
            isFxLoaded = true;
        }
    }

	private Texture2D SplashBackGround;
	private Texture2D IntroBackGround; 
	private Texture2D TitleBackGround;
    private Texture2D BradaNoBackGround;
    private Texture2D HelpBackGround;
	private Texture2D MapBackGround;
    private Texture2D PauseBackGround;
	private Texture2D GameOverBackGround;
    private Texture2D LoadingBackGround;
	private Texture2D LevelClearedBackGround;
    private Texture2D CreditsBackGround;
    private Texture2D HighScoreBackGround;
	private Texture2D ClefTexture;

	/// <summary>
	/// The texture OnGui stretches over the screen outside PLAYGAME; each UpdateGame case swaps in
	/// its own on entry.
	/// </summary>
	private Texture2D BackGround;
	private Texture2D Stage1Icon;
    /// <summary>
    /// Set when a splash screen starts; its 2.75 s and 4 s marks count from here.
    /// </summary>
    private float startTime;

	private float fadeTimerStart;



	/// <summary>
	/// Bound to the leaderboard text field in OnGui; InitGame starts it as Player.
	/// </summary>
	private string PlayerName;

	private float timerStart;
	private bool bTimerSet = false;

    private bool bFadeBgIn;
    private bool bFadeBgOut;
    private float BGFadeTime;
    /// <summary>
    /// When the current fade-in began; OnGui measures its one-second ramp from here.
    /// </summary>
    private float BGStartFadeTime;
    /// <summary>
    /// When the current fade-out began, or -1 once a fade-in has completed and no fade-out has
    /// started since.
    /// </summary>
    private float BGStartOutFadeTime;

    private bool bFadeMusic;
    

    private GUIStyle LevelClearStyle;
    /// <summary>
    /// True from a key press until its fade-out ends; NextState holds where to go then.
    /// </summary>
    private bool bChangingScreens = false;
    private GameState NextState;

	private Color fadeColor;

	private GUISkin GameSkin;


	public float SScoreLevel;
	public float AScoreLevel;
	public float BScoreLevel;
	public float CScoreLevel;
	public float DScoreLevel;
	public float EScoreLevel;
	public float FScoreLevel;

	private void GotoNextLevel()
	{
    
	}

	/// <summary>
	/// Stays false during play until a key is pressed after the warm-up; OnGui shows the loading
	/// texture in PLAYGAME while it is false.
	/// </summary>
	public bool LevelLoaded = false;
	private bool isLevelReady = false;
    private bool isFxLoaded = false;

	/// <summary>
	/// Draws with UnityEngine.GUI, which works only while Unity is inside an OnGUI call, so this
	/// has to be called from one; the fades run first so that their alpha applies to everything
	/// drawn after them.
	/// </summary>
	public void OnGui()
	{
	    if (bFadeBgIn && !bFadeBgOut)
	    {
	        // Alpha rises from 0 to 1 over one second, so half a second after BGStartFadeTime it
	        // is 0.5; the red, green and blue of the current GUI.color are kept.
	        float t = (Time.time - BGStartFadeTime) / 1f;
            fadeColor = new Color(GUI.color.r, GUI.color.g, GUI.color.b, Mathf.Lerp(0f, 1f, t));
            GUI.color = fadeColor;

            if (t >= 1)
            {
                bFadeBgIn = false;
                // Resetting the -1 marker here is what lets the next screen's timed fade-out
                // start.
                BGStartOutFadeTime = -1;
                fadeColor = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
            }

	    }
        
        if (bFadeBgOut && !bFadeBgIn)
        {
            // Mirrors the fade-in from 1 down to 0; clearing bFadeBgOut at the end is the signal
            // UpdateGame waits for before changing screens.
            float t = (Time.time - BGStartOutFadeTime) / 1f;
            fadeColor = new Color(GUI.color.r, GUI.color.g, GUI.color.b, Mathf.Lerp(1f, 0f, t));

            if (t >= 1)
            {
                bFadeBgOut = false;
                fadeColor = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0f);
            }
        }

        
        
        // Applied on every call, so when no fade is running the alpha of the last fade stays in
        // force: full after a fade-in, zero after a fade-out.
        GUI.color = fadeColor;

        // Every state but PLAYGAME shows its background stretched over the whole screen.
        if (CurrentState != GameState.PLAYGAME)
	    {
	        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BackGround);
	    }

        // The loading texture covers the screen during any level load and for the whole of
        // PLAYGAME until LevelLoaded is set, camera warm-up included.
        if (Application.isLoadingLevel || (CurrentState == GameState.PLAYGAME && !LevelLoaded))
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), LoadingBackGround);
        }

        // Drawn only during high-score entry; entries come from PlayerPrefs keys Name 1 to 3 and
        // HighScore 1 to 3, and missing keys read as an empty string and 0.
        if (bLeaderboard)
        {
            GUI.color = Color.black;
            GUI.skin.font = (Font) Resources.Load("Fonts/TadpoleTreble");
            GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.5f, 300f, 50f),
                PlayerPrefs.GetString("Name 1"));
            GUI.Label(new Rect(Screen.width * 0.34f, Screen.height * 0.65f, 300f, 50f),
                PlayerPrefs.GetString("Name 2"));
            GUI.Label(new Rect(Screen.width * 0.38f, Screen.height * 0.8f, 300f, 50f),
                PlayerPrefs.GetString("Name 3"));

            GUI.Label(new Rect(Screen.width * 0.55f, Screen.height * 0.55f, 300f, 50f),
                PlayerPrefs.GetInt("HighScore 1").ToString());
            GUI.Label(new Rect(Screen.width * 0.58f, Screen.height * 0.7f, 300f, 50f),
                PlayerPrefs.GetInt("HighScore 2").ToString());
            GUI.Label(new Rect(Screen.width * 0.61f, Screen.height * 0.85f, 300f, 50f),
                PlayerPrefs.GetInt("HighScore 3").ToString());

            GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.3f, 300f, 50f),
                GameScoreManager.GetInstance().GameScore.ToString());

            // The name field and its Enter handling appear only when the score qualifies, and
            // focus is pulled back to the field on each call so typing goes into it.
            if (GameScoreManager.GetInstance().CheckForHighScore())
            {
                // Enter is handled before the field is drawn, so the name saved is the text as of
                // earlier calls.
                if (Event.current.type == EventType.keyDown)
                {
                    if (Event.current.keyCode == KeyCode.KeypadEnter || Event.current.keyCode == KeyCode.Return)
                    {
                        SetHighScore();
                    }
                }
                GUI.SetNextControlName("NameField");
                PlayerName = GUI.TextField(new Rect(Screen.width * 0.1f, Screen.height * 0.25f, 150f, 50f), PlayerName);
            }
            // The Enter button is drawn whenever the table is shown and saves under the current
            // PlayerName.
            if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.35f, 200f, 60f), "Enter"))
            {
                SetHighScore();
            }
            if (GameScoreManager.GetInstance().CheckForHighScore() && GUI.GetNameOfFocusedControl() != "NameField")
            {
                GUI.FocusControl("NameField");
            }
        }
      
    

        if (CurrentState == GameState.LEVELCLEARED )
	    {
            // Counts the score up over 1.5 s from UpdateGame's timerStart: for a GameScore of
            // 3000, 0.75 s after entry it shows 1500, and from 1.5 s on it shows 3000.
            if (LevelScore <= GameScoreManager.GetInstance().GameScore)
            {
                float t = (Time.time - timerStart) / 1.5f;
                LevelScore = Mathf.Lerp(0f, GameScoreManager.GetInstance().GameScore, t);
            }
            // One 64-pixel clef icon per GetCleffs(), laid left to right from a third of the
            // screen width.
            for ( int i = 0; i < GameScoreManager.GetInstance().GetCleffs(); ++i)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.33f + i* 64, Screen.height * 0.63f, 64f, 64f), ClefTexture);

            }
            //Draw Grade
            GUI.DrawTexture(new Rect(Screen.width * .72f, Screen.height * .7f, 145f, 145f), GameScoreManager.GetInstance().GetLetterGrade()); 

            // Truncated to a whole number for display.
            int levelscore = (int)LevelScore;
            GUI.color = Color.red;
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.45f, 200f, 60f),  levelscore.ToString(), LevelClearStyle);
	        
        }

	    if (CurrentState == GameState.MAPSCREEN)
	    {
            // The map's play button does the same as Space in UpdateGame and switches straight to
            // PLAYGAME.
            if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.9f,47f, 47f), string.Empty, GameSkin.customStyles[4]))
	        {
                CurrentState = GameState.PLAYGAME;
	        }
            GUI.color = Color.black;
	        GUI.skin.font = (Font) Resources.Load("Fonts/TadpoleTreble45");
            // Same PlayerPrefs table as the leaderboard, in a smaller font.
            GUI.Label(new Rect(Screen.width * 0.06f, Screen.height * 0.71f, 300f, 35f), PlayerPrefs.GetString("Name 1"));
            GUI.Label(new Rect(Screen.width * 0.06f, Screen.height * 0.79f, 300f, 35f), PlayerPrefs.GetString("Name 2"));
            GUI.Label(new Rect(Screen.width * 0.06f, Screen.height * 0.87f, 300f, 35f), PlayerPrefs.GetString("Name 3"));
            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.72f, 300f, 50f), PlayerPrefs.GetInt("HighScore 1").ToString());
            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.8f, 300f, 50f), PlayerPrefs.GetInt("HighScore 2").ToString());
            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.88f, 300f, 50f), PlayerPrefs.GetInt("HighScore 3").ToString());
	    }

        // Shown from the end of the camera warm-up until a key press sets LevelLoaded in
        // UpdateGame.
        if (CurrentState == GameState.PLAYGAME && isLevelReady && !LevelLoaded)
        {
            GUI.color = Color.black;
            GUI.skin.font = (Font) Resources.Load("Fonts/TadpoleTreble");
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.85f, 500f, 50f),
                "Press Any Key To Continue.");
            
        }

        // The warm-up starts only after Application.isLoadingLevel turns false, once the additive
        // load has finished and the objects it looks up can be found.
        if (CurrentState == GameState.PLAYGAME && !isLevelReady && !Application.isLoadingLevel)
        {
            LoadTextures();
        }
	    if (CurrentState == GameState.CREDITS)
	    {
	        // The BackGround test means the buttons appear only after UpdateGame has run this
	        // state's entry step.
	        if (BackGround == CreditsBackGround)
	        {
                // Copied here on each call so the share messages below use the final score rather
                // than the count-up value.
                LevelScore = GameScoreManager.GetInstance().GameScore;
	           
                // Each button has an empty label drawn with one of the skin's custom styles and
                // opens an external page; sizes scale with the screen width.
                if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.59f, Screen.width * 0.2f, Screen.width * 0.22f), string.Empty, GameSkin.customStyles[0]))
                {
                    Application.OpenURL("http://comic.example/");
                }

                if (GUI.Button(new Rect(Screen.width * 0.26f, Screen.height * 0.44f, Screen.width * 0.22f, Screen.width * 0.2f), string.Empty, GameSkin.customStyles[2]))
                {
                    Application.OpenURL("http://www.studio.example/");
                }

                if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.65f, Screen.width * 0.22f, Screen.width * 0.2f), string.Empty, GameSkin.customStyles[3]))
                {
                    string twitUrl = "http://www.twitter.com/?status=" + (WWW.EscapeURL(string.Format("I scored {0} in the Tadpole Treble Demo.", LevelScore)));
                    Application.OpenURL(twitUrl); 
                }

                if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.5f, Screen.width * 0.22f, Screen.width * 0.2f), string.Empty, GameSkin.customStyles[1]))
                {
                     string url = "http://comic.example/";
                     string caption = string.Format("I scored {0} in the Tadpole Trable Demo", LevelScore);
                    // Only the caption is escaped; the rest of the feed-dialog query string is
                    // used as written.
                    string facebookUrl = string.Format("http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&redirect_uri=http://www.facebook.com/&name=Tadpole Treble&caption=Tadpole+Treble&link={0}&picture=http://www.studio.example/tadpole_facebook_image.png&description=", url) + WWW.EscapeURL(caption);
                     Application.OpenURL(facebookUrl);
                }

                if (GUI.Button(new Rect(Screen.width * 0.45f, Screen.height * 0.3f, Screen.width * 0.11f, Screen.width * 0.1f), string.Empty, GameSkin.customStyles[5]))
                {
                    Application.OpenURL("http://newsletter.example/signup");
                }

	        }
	    }
	}

    /// <summary>
    /// Ends score entry from the GUI: clears bLeaderboard so OnGui stops drawing the table, saves
    /// under PlayerName without the empty-name test that UpdateGame uses, reloads MainMenuScene and
    /// goes to the credits.
    /// </summary>
    private void SetHighScore()
    {
        bLeaderboard = false;
        GameScoreManager.GetInstance().SetHighScore(PlayerName);
        Debug.LogWarning("Player name is " + PlayerName);
        Application.LoadLevel("MainMenuScene");
        CurrentState = GameState.CREDITS;
    }
}

/*
 * Drives the player baton: it scrolls right at forwardVelocity each fixed step, snaps between
 * lanes whose heights come from staffPositionsY, and reacts to trigger colliders by name or tag to
 * deal damage, add score, heal, or start the level-end pelican. Update reads Space for an accent
 * jump or tail smack and, in buffered mode, single key presses. FixedUpdate runs held-key lane
 * changes, the jump arc, bubble respawns and forward motion. Both return early while the shared
 * game manager reports game over, pause, level cleared or a level not yet loaded. Health goes to
 * the HealthBarManager found by name at start, and score goes to the score manager.
 */
using UnityEngine;

public class BatonMovement : MonoBehaviour 
{
	//Define Baton stats
	public float forwardVelocity; //only change this in code, not in insepctor
	
	public float[] staffPositionsY;
	/// <summary>
	/// A float used as a lane index; every use truncates it with an int cast, so staffPositionsY
	/// must hold at least index+1 entries.
	/// </summary>
	public float currentStaffYIndex;
	public int currentHP; 
	public int maxHP;
	public GameObject healthBar;
	
	//Accent variables
	public bool accentOk =  false;
	/// <summary>
	/// Set when an accent jump starts and cleared by EndJump; while it is set, a second jump is
	/// refused and Level Rock triggers do no damage.
	/// </summary>
	private bool jumped = false;
	/// <summary>
	/// Vertical jump speed in units per second, positive upward; it starts at initialJumpVelocity,
	/// shrinks in the air, then grows again in the water.
	/// </summary>
	private float jumpVelocity;
	/// <summary>
	/// Lane height at takeoff; the air phase ends when y falls back to it, and EndJump snaps y back
	/// to it exactly.
	/// </summary>
	private float locationAtStartofJump;
	private bool isInAir;
	
	/// <summary>
	/// Seconds between bubble scatters; the first wait is five seconds, and FixedUpdate re-rolls
	/// later ones.
	/// </summary>
	private float BubbleSpawnTime = 5.0f;
	
	public float initialJumpVelocity;
	public float jumpAirDecelration;
	public float jumpWaterDeceleration;
	
	//Audio
	public AudioClip batonHit;
	public AudioClip batonLifeDown;
	public AudioClip batonTailSmack;
	public AudioClip batonAccent;
	public AudioClip batonDead;
	public AudioClip LevelCompleted;

	public AudioClip[] LaneAudio;

	public bool bufferedInput;

	public GameObject ClefFx;

	private GameObject WaterIdleFX;
	
	public float buttonCheckTime; // the first/initial time you need to hold down a button before it considers it a new press. IE: 1 bounce every button release
	/// <summary>
	/// Time of the last held-key lane change; up and down share it.
	/// </summary>
	private float buttonPressedTime;

	/// <summary>
	/// Current repeat delay: buttonCheckTime before the first repeat, then 0.05 s while the key
	/// stays held.
	/// </summary>
	private float buttonCheckTimeCurrent;

	private bool TestLevelEnd;

	private bool bLevelLoaded;
	
	private bool upKeyDown = false;
	private bool downKeyDown = false;
	
	private bool bStartedPelican;
	
	private GameObject[] WaterBubbles;
	
	/// <summary>
	/// Depth captured at Start and restored by EndJump.
	/// </summary>
	protected float DefaultZ;
	
	private float BubblesStartTime;

	private GameObject Pelican;

	private bool bRipplePlaying;

	void Start () 
	{
		bStartedPelican = false; 
		bRipplePlaying = false;
		
		// Four bubble objects are created once and then only moved, never respawned.
		WaterBubbles = new GameObject[4];
		
		GameScoreManager.GetInstance().InitScoreManager();
		
		// make static WaterFXObject
		WaterIdleFX = (GameObject)Instantiate(Resources.Load("Fx/WaterIdleFX"));
		
		for (int i =0; i < WaterBubbles.Length; i++)
		{
			WaterBubbles[i] = (GameObject)Instantiate(Resources.Load("Fx/BubbleFxObj"));
			WaterBubbles[i].transform.position = GetRandomPos();
		}

		
		// The idle water effect is parented to the baton 50 units back on x, so it follows it; it
		// stays off until a jump ends or a Bonus Area is entered.
		WaterIdleFX.transform.parent = gameObject.transform;
		WaterIdleFX.transform.localPosition= new Vector3(-50.0f, 0.0f, 0.0f);
		WaterIdleFX.active= false;

		gameObject.transform.position = new Vector3(gameObject.transform.position.x, staffPositionsY[(int)currentStaffYIndex], gameObject.transform.position.z);
		
		healthBar = GameObject.Find("Level Life Bar");

		DefaultZ = transform.position.z;

		buttonCheckTimeCurrent = buttonCheckTime;


		// The pelican is created once here; it is positioned and played only when the level end is
		// reached.
		Pelican = (GameObject)Instantiate(Resources.Load("Prefabs/PelicanGrab"));

		bLevelLoaded = true;

	}

	/// <summary>
	/// Picks a spot ahead of the baton: between 300 units and a screen width further along x, 100
	/// to 450 in y, at depth 10. With a 1024-wide screen and the baton at x 2000, x falls in
	/// 2300..3024.
	/// </summary>
	Vector3 GetRandomPos()
	{
		float fPosX = Random.Range(300.0f, Screen.width);
		float fPosY = Random.Range(100.0f, 450.0f);
		
		Vector3 WP = new Vector3(transform.position.x + fPosX, fPosY, 10.0f);
		return WP;
	}
	
	/// <summary>
	/// Moves one lane in a random direction. If the preferred direction is blocked at index 11 or
	/// 0, it goes the other way instead.
	/// </summary>
	public void Bounce()
	{

		if(Random.value < 0.5)
		{
			//if we are on the lower lane go above			
			if(currentStaffYIndex < 11)
			{
				currentStaffYIndex++;
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x, staffPositionsY[((int)currentStaffYIndex)], gameObject.transform.position.z);
				
			}
			//else go below
			else if (currentStaffYIndex > 0)
			{
				currentStaffYIndex--;
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x, staffPositionsY[((int)currentStaffYIndex)], gameObject.transform.position.z);
			}
			
		}
		else
		{
			//if we are on the upper lane go down			
			if(currentStaffYIndex > 0)
			{
				currentStaffYIndex--;
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x, staffPositionsY[((int)currentStaffYIndex)], gameObject.transform.position.z);
				
			}
			//else go up
			else if (currentStaffYIndex < 11)
			{
				currentStaffYIndex++;
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x, staffPositionsY[((int)currentStaffYIndex)], gameObject.transform.position.z);
			}
			
		}

		
		
	}
		
	/// <summary>
	/// One lane down, stopping at index 0.
	/// </summary>
	public void BounceDown()
	{
		//if we are on the upper lane go down			
		if(currentStaffYIndex > 0)
		{
			currentStaffYIndex--;
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, staffPositionsY[((int)currentStaffYIndex)], gameObject.transform.position.z);
			
		}
	}
	
	/// <summary>
	/// One lane up, capped at index 11.
	/// </summary>
	public void BounceUp()
	{
		//if we are on the lower lane go above			
		if(currentStaffYIndex < 11)
		{
			currentStaffYIndex++;
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, staffPositionsY[((int)currentStaffYIndex)], gameObject.transform.position.z);
			
		}
	}
	
	/// <summary>
	/// Dispatches on the collider's name, or on the Clef tag, and only the first matching branch
	/// runs; the level-end check at the bottom runs for every trigger. Damage branches are skipped
	/// while Baton_Hit is still playing, so overlapping obstacles cost one hit per animation.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		// A baton in an accent jump passes over rocks unharmed.
		if(other.name == "Level Rock" && jumped == false)
		{	
			if(IsAnimPlaying("Baton_Hit") == false)
			{
				Debug.LogWarning("HIT A ROCK");
				audio.PlayOneShot(batonHit);
				audio.PlayOneShot(batonLifeDown);

				PlayAnimClip("Baton_Hit");
				UpdateHealth();
				
				// Only rocks reset the multiplier here, while UpdateHealth resets rockValue and
				// accentMulitplier on every hit.
				GameScoreManager.GetInstance().ResetMultiplier();
			}
			
			
		}
		else if(other.name == "Upper Obstacle")
		{
			if(IsAnimPlaying("Baton_Hit") == false)
			{
				audio.PlayOneShot(batonHit);
				PlayAnimClip("Baton_Hit");
				// Pushes the baton down one lane out of the upper obstacle; OnTriggerStay keeps
				// pushing while the overlap lasts.
				BounceDown();
				UpdateHealth();
			}
			
		}
		else if(other.name == "Lower Obstacle")
		{
			if(IsAnimPlaying("Baton_Hit") ==false)
			{
				audio.PlayOneShot(batonHit);
				PlayAnimClip("Baton_Hit");
				UpdateHealth();
			}	
		}
		else if (other.name == "Score Trigger")
		{
			GameObject Level_Root = GameObject.Find("Level_Root");
			
			GameObject popup = (GameObject)Instantiate(Resources.Load("Prefabs/ScorePopup"), other.transform.position, Quaternion.identity);
			popup.name = "PopUp Text";
			
			if(Level_Root != null)
			{
				popup.transform.parent = Level_Root.transform;
			}
			
			// play anim on the parent of the trigger: the symbol
			other.transform.parent.gameObject.GetComponent<exSpriteAnimation>().Play("GlowAnimation");
			
			// Uses the trigger's own point value when it carries RockBehavior, otherwise a flat
			// 10.
			if(other.GetComponent<RockBehavior>() != null)
			{
				GameScoreManager.GetInstance().AddScore(other.GetComponent<RockBehavior>().pointVal);
			}
			else // score needs to be added some other way
			{
				GameScoreManager.GetInstance().AddScore(10);
			}

		}
		else if(other.name == "Accent")
		{
			GameObject Fx_Explosion = (GameObject)Instantiate(Resources.Load("Fx/FxExplosion"));
			Vector3 newPos = new Vector3(other.transform.position.x, other.transform.position.y, 10.0f);
			Fx_Explosion.transform.position = newPos;
			
			GameObject Level_Root = GameObject.Find("Level_Root");
			if(Level_Root != null)
			{
				Fx_Explosion.transform.parent = Level_Root.transform;
			}
			
			//synced up with animation
			accentOk = true;
		}
		else if (other.tag == "Clef")
		{
			GameObject Fx_Clef = (GameObject)Instantiate(Resources.Load("Fx/FxClef"));
			Vector3 newPos = new Vector3(other.transform.position.x, other.transform.position.y, 10.0f);
			Fx_Clef.transform.position = newPos;
			
			GameObject Level_Root = GameObject.Find("Level_Root");
			if(Level_Root != null)
			{
				Fx_Clef.transform.parent = Level_Root.transform;
			}
			
			GameScoreManager.GetInstance().AddCleffs();
			other.renderer.enabled = false;
			other.audio.Play();
		}
		else if(other.name == "Food")
		{
			other.audio.Play();
			
			// Healing stops at maxHP, but the food is hidden either way.
			if (currentHP < maxHP)
			{
				currentHP++;
				
				healthBar.GetComponent<HealthBarManager>().SetHealthBar(currentHP);
			}
			other.renderer.enabled = false;			
		}
		else if (other.name == "Tadpole")
		{
			other.audio.Play();
			// Tadpoles knock the baton one lane in a random direction.
			Bounce();
		}
		else if(other.name == "Bonus Area")
		{
			other.audio.Play();
			// The flag stays set until OnTriggerExit of the area clears it.
			GameScoreManager.GetInstance().bInBonusArea = true;
			WaterIdleFX.active = true;
		}
		
		// This check stands apart from the chain above, so it runs whichever branch ran; Main
		// Camera must exist for the parenting below.
		if(other.tag == "LevelEnd" || TestLevelEnd )
		{
			TestLevelEnd = false;

			bStartedPelican = true;
			Pelican.GetComponent<exSpriteAnimation>().PlayDefault();
			Pelican.transform.position = new Vector3(transform.position.x, 400.0f, 0.0f);

			Pelican.transform.parent = GameObject.Find("Main Camera").transform;
		}
		
	}

	/// <summary>
	/// Takes one HP and resets rockValue and accentMulitplier to 1. The bar is updated down to 0
	/// HP, and game over is raised only once HP goes below zero. For example, with 3 HP, three hits
	/// show bars 2, 1 and 0, and a fourth hit ends the game.
	/// </summary>
	public void UpdateHealth()
	{
		currentHP--;

		GameScoreManager.GetInstance().rockValue = 1; 
		GameScoreManager.GetInstance().accentMulitplier = 1;
		
		if(currentHP > -1)
		{
			healthBar.GetComponent<HealthBarManager>().SetHealthBar(currentHP);
		}
		else if(currentHP <= 0)
		{
			Debug.LogWarning("Setting GameOver to true");
			audio.PlayOneShot(batonDead);
			GameManagerScript.GetInstance().SetGameOver(true, false);
		}
	}
	
	/// <summary>
	/// Runs every physics step while overlapping, so the baton is pushed one lane per step until it
	/// leaves the obstacle.
	/// </summary>
	public void OnTriggerStay(Collider other)
	{
		if(other.name == "Upper Obstacle")
		{
			BounceDown();
		}
		else if(other.name == "Lower Obstacle")
		{
			BounceUp();
			
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		// Leaving the accent closes the jump window that entering it opened.
		if(other.name == "Accent")
		{
			accentOk = false;
		}
		else if (other.name == "Bonus Area")
		{
			GameScoreManager.GetInstance().bInBonusArea = false;
			WaterIdleFX.active= false;
		}
		
	}
	
	/// <summary>
	/// Moves one lane per key press, read with GetKeyDown: Up or Left go up, Down or Right go down,
	/// bounded by staffPositionsY. The new lane's clip plays when LaneAudio has one for that index.
	/// </summary>
	public void BufferedInput()
	{
		if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.LeftArrow))
		{
			//if we are on the lower lane go above			
			if(currentStaffYIndex < (staffPositionsY.Length-1) )
			{
				currentStaffYIndex++;
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x, staffPositionsY[((int)currentStaffYIndex)], gameObject.transform.position.z);
				
				if(currentStaffYIndex < LaneAudio.Length)
				{
					audio.PlayOneShot(LaneAudio[((int)currentStaffYIndex)]);
				}
			}
		}
		else if(Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.RightArrow))
		{
			//if we are on the upper lane go down			
			if(currentStaffYIndex > 0)
			{
				currentStaffYIndex--;
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x, staffPositionsY[((int)currentStaffYIndex)], gameObject.transform.position.z);
				
				if(currentStaffYIndex < LaneAudio.Length)
				{
					audio.PlayOneShot(LaneAudio[((int)currentStaffYIndex)]);
				}
			}
		}
	}
	
	public void UnbufferedInput()
	{
		// long holding input smoother and more responsive
		if(Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.LeftArrow))
		{
			// Moves at once on a fresh press, then repeats each time the delay passes. With
			// buttonCheckTime 0.3, a press at t=0 moves, the next move comes at 0.3, and later
			// ones come every 0.05 s: 0.35, 0.40 and so on.
			if(upKeyDown == false || Time.time >= buttonPressedTime + buttonCheckTimeCurrent)
			{
				buttonPressedTime = Time.time;
				
				//if we are on the lower lane go above			
				if(currentStaffYIndex < (staffPositionsY.Length-1) )
				{
					currentStaffYIndex++;
					gameObject.transform.position = new Vector3 (gameObject.transform.position.x, staffPositionsY[((int)currentStaffYIndex)], gameObject.transform.position.z);
					
					if(currentStaffYIndex < LaneAudio.Length)
					{
						audio.PlayOneShot(LaneAudio[((int)currentStaffYIndex)]);
					}
					
				}
				
				// Only a repeat, not the first press, drops the delay to 0.05 s.
				if(upKeyDown == true)
				{
					buttonCheckTimeCurrent = 0.05f;
				}
			}
			
			
			upKeyDown = true;
		}
		else if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.RightArrow))
		{
			if(downKeyDown == false || Time.time >= buttonPressedTime + buttonCheckTimeCurrent)
			{
				buttonPressedTime = Time.time;
			
				//if we are on the upper lane go down			
				if(currentStaffYIndex > 0)
				{
					currentStaffYIndex--;
					gameObject.transform.position = new Vector3 (gameObject.transform.position.x, staffPositionsY[((int)currentStaffYIndex)], gameObject.transform.position.z);
					
					if(currentStaffYIndex < LaneAudio.Length)
					{
						audio.PlayOneShot(LaneAudio[((int)currentStaffYIndex)]);
					}
					
				}
				
				if(downKeyDown == true)
				{
					buttonCheckTimeCurrent = 0.05f;
				}
			}
			
			downKeyDown = true;
		}
		else
		{
			// Releasing both directions re-arms the immediate first move and the long first delay.
			downKeyDown = false;
			upKeyDown = false;
			
			//reset to initial button checktime
			buttonCheckTimeCurrent = buttonCheckTime;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Nothing moves and no keys are read while the game is over, paused, cleared or not yet
		// loaded.
		if (GameManagerScript.GetInstance().IsGameOver() || 
			GameManagerScript.GetInstance().bGamePaused || 
			GameManagerScript.GetInstance().IsLevelCleared() ||
			GameManagerScript.GetInstance().LevelLoaded == false)
		{
			return;
		}

		// A key is down for one frame only, so buffered lane changes are read here and not at the
		// fixed step.
		if(bufferedInput)
		{
			BufferedInput();
		}

		if (Input.GetKeyDown(KeyCode.Space))
		{
			//Can jump
			if(accentOk == true && jumped == false)
			{
				Debug.Log("Jumping");

				WaterIdleFX.active = false;
				audio.PlayOneShot(batonAccent);
				
				PlayAnimClip("Baton_Jump");
				
				jumped = true;	

				locationAtStartofJump = transform.position.y; 
					
				isInAir = true;
				// With initialJumpVelocity 400 and jumpAirDecelration 1600, the baton rises for
				// 0.25 s to about 50 units above takeoff, then falls back.
				jumpVelocity = initialJumpVelocity;

				playAccentFx();
				
				GameScoreManager.GetInstance().AddAccents();
				GameScoreManager.GetInstance().IncreaseMultiplier();
			}
			//minigame - tailsmack
			// Do a tailsmack only when not on an accent
			else if(accentOk == false)
			{
				audio.PlayOneShot(batonTailSmack);
				PlayAnimClip("Baton_Tailsmack");
				
			}
		}
		
		
		// The A key moves the baton to a fixed x position and keeps its lane.
		if(Input.GetKeyDown(KeyCode.A))
		{
			
			Vector3 WP = new Vector3(135000.0f, gameObject.transform.position.y, gameObject.transform.position.z);
			gameObject.transform.position = WP;
		}
	}
	
	/// <summary>
	/// All movement, jump physics and scoring run here at the fixed step, while Space and buffered
	/// lane changes are read in Update.
	/// </summary>
	void FixedUpdate()
	{
		// Checked before the early return, so F1 can set LevelLoaded while it is still false.
		if(Input.GetKeyDown(KeyCode.F1))
		{
			GameManagerScript.GetInstance().LevelLoaded = true;
		}

		if (GameManagerScript.GetInstance().IsGameOver() || 
			GameManagerScript.GetInstance().bGamePaused || 
			GameManagerScript.GetInstance().IsLevelCleared() ||
			GameManagerScript.GetInstance().LevelLoaded == false)
		{
			return;
		}

		//when the pelican starts we need to update score and cutoff wave
		if(bStartedPelican == true &&
		   Pelican.GetComponent<exSpriteAnimation>().GetCurFrameIndex()<= -7 )
		{
			gameObject.GetComponent<MeshFilter>().mesh = null; //looks like a good place to cut off the wave 
			
			GameObject waterGO = GameObject.Find("WaterContainer");
			
			if(waterGO)
			{
				 waterGO.GetComponent<WaterFXScript>().PauseAnim();
			}
		}
		else if(bStartedPelican == true && Pelican.GetComponent<exSpriteAnimation>().IsPlaying("pelican_grab") == false)
		{
			audio.clip = LevelCompleted;
			audio.Play();
			GameManagerScript.GetInstance().SetGameOver(true, true);
			
		}
		
		//Bubble Fx
		if(Time.time >= BubblesStartTime + BubbleSpawnTime)
		{
			for (int i =0; i < WaterBubbles.Length; i++)
			{
				WaterBubbles[i].transform.position = GetRandomPos();
			}
			BubbleSpawnTime = UnityEngine.Random.Range(1,3);
			BubblesStartTime = Time.time;
		}
				
		
		
		if(bufferedInput == false)
		{
			UnbufferedInput();
		}
		
				
		// The jump has two phases. In the air, velocity drops by jumpAirDecelration per second
		// until y falls to the takeoff height. Below that height, velocity rises by
		// jumpWaterDeceleration per second until the baton surfaces, which spawns a splash and
		// ends the jump.
		if(jumped == true)
		{
			if(isInAir == true)
			{
				jumpVelocity -= jumpAirDecelration*Time.deltaTime;
				
				float newY = gameObject.transform.position.y + (jumpVelocity*Time.deltaTime);
				
				Vector3 newPos = new Vector3(gameObject.transform.position.x, newY, transform.position.z);
				
				gameObject.transform.position = newPos;

				// The water ripple starts once per jump; the flag is cleared when the jump ends.
				if(bRipplePlaying == false)
				{
					GameObject waterGO = GameObject.Find("WaterContainer");

					if(waterGO)
					{
						//play anim on water
						waterGO.GetComponent<WaterFXScript>().PlayWaterAnim("Water_ripple");
					}


					bRipplePlaying = true;
				}
				

				// The water phase continues with whatever downward speed the fall reached.
				if(newPos.y <= locationAtStartofJump)
				{
					isInAir = false;
					
				}
				
			}
			else //not in air, in water, do the deceleration
			{	
				if(transform.position.y <= locationAtStartofJump)
				{
					jumpVelocity += jumpWaterDeceleration*Time.deltaTime;
					
					float newY = gameObject.transform.position.y + (jumpVelocity*Time.deltaTime);
					
					Vector3 newPos = new Vector3(gameObject.transform.position.x, newY, transform.position.z);
					
					gameObject.transform.position = newPos;
				}
				else
				{
					Vector3 fxPos = new Vector3(gameObject.transform.position.x, transform.position.y, transform.position.z);
					
					GameObject Fx_Water = (GameObject)Instantiate(Resources.Load("Fx/FxWaterSplash"));
					Fx_Water.transform.position = fxPos;
				
					// EndJump snaps y back to the takeoff height, removing any overshoot from the
					// last step.
					EndJump();
					bRipplePlaying = false;
				}
			}
		}

		
		
		//perform forward movement of the baton
		{
			// Forward motion runs every step, jumps included, and the score manager is updated
			// after it.
			float newX = gameObject.transform.position.x + forwardVelocity*Time.deltaTime;					
			Vector3 newPos = new Vector3(newX, gameObject.transform.position.y, gameObject.transform.position.z);
					
			gameObject.transform.position = newPos;

			GameScoreManager.GetInstance().UpdateScore();
		}		
		
	}
	
	public void playAccentFx()
	{
		Instantiate(ClefFx, gameObject.transform.position, Quaternion.identity);
	}
	
	/// <summary>
	/// Returns false when the baton has no exSpriteAnimation.
	/// </summary>
	public bool IsAnimPlaying(string anim)
	{
		exSpriteAnimation curAnim = GetComponent<exSpriteAnimation>();
		
		if (curAnim != null && curAnim.IsPlaying(anim))
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Does nothing when the baton has no exSpriteAnimation.
	/// </summary>
	public void PlayAnimClip(string anim)
	{
		exSpriteAnimation curAnim = GetComponent<exSpriteAnimation>();
		if (curAnim != null)
			curAnim.Play(anim);
	}
	
	//Called at the End of the jump and Tail Smack animation
	public void EndJump()
	{	
		// Clears the jump flag, restores the takeoff height and DefaultZ, and turns the idle water
		// effect back on.
		jumped = false;
		Vector3 newPos = new Vector3(gameObject.transform.position.x, locationAtStartofJump, DefaultZ);
		gameObject.transform.position = newPos;
		WaterIdleFX.active = true;
	}
	
	void EatBaton()
	{
		Debug.LogWarning("MessageCalled");
		// Deactivating the object stops its Update and FixedUpdate.
		gameObject.active = false;
	}
	
	//called when anim_jump finishes
	void FinishJump()
	{

	}
}

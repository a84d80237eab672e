/*
 * Keeps one running score as a lazily created singleton and pushes it to GUIText objects found by
 * name. AddScore adds rockValue times accentMulitplier, then grows the rockValue streak up to
 * MaxRockValue. UpdateScore, called repeatedly, adds time-based bonus points only while
 * bInBonusArea is set. High scores live in PlayerPrefs as three ranked Name/HighScore pairs.
 * CheckForHighScore must run before SetHighScore, since it sets Rank.
 */
using UnityEngine;

public class GameScoreManager 
{
	
	private static GameScoreManager _instance;
	public int GameScore;
	
	public int scoreMultiplier;
	public int baseMultiplier;
	
	public int bonusScore;
	
	public int MaxRockValue;
	public int rockValue;
	private float bonusPoints;
	
	/// <summary>
	/// 1-based high-score slot set by CheckForHighScore; 0 means no slot was beaten.
	/// </summary>
	private int Rank;
	private int CleffsHit;
	private int AccentsHit;
	private int TreblesHit;
	
	public bool bInBonusArea;
	private GUIText ScoreTex;
	
	public int accentMulitplier = 1;
	
	private int numberOfHighScoreToSave = 3;
	
	private  GameScoreManager()
	{
		
	}

	public static GameScoreManager GetInstance() 
	{
		if(_instance == null) 
		{
			_instance = new GameScoreManager();
		}
		return _instance;
	}
	
	public void InitScoreManager()
	{
		ResetScore();
	}
	
	public bool CheckForHighScore()
	{
		Rank = 0;
		// Slots are scanned best first, so the first stored score below GameScore gives the rank:
		// with 500, 300, 100 stored, 350 gets Rank 2.
		for(int x = 1; x <= numberOfHighScoreToSave; x++)
		{
			if(PlayerPrefs.GetInt("HighScore "+x) < GameScore)
			{
				Rank = x;
				return true;
			}
		}
		return false;
	}
	public void SetHighScore(string name)
	{
		if(Rank > 0)
		{
			// Entries shift down from the bottom so each slot is copied before it is overwritten;
			// with Rank 2, slot 3 takes slot 2 and the old slot 3 is dropped.
			for(int x = numberOfHighScoreToSave; x >= Rank+1; x--)
			{
				PlayerPrefs.SetString("Name "+x,PlayerPrefs.GetString("Name "+(x-1)));
				PlayerPrefs.SetInt("HighScore "+x,PlayerPrefs.GetInt("HighScore "+ (x-1)));
			}
			Debug.Log("RANK: "+Rank);
			PlayerPrefs.SetString("Name "+Rank,name);
			PlayerPrefs.SetInt("HighScore "+Rank,GameScore);
		}
	}

	public void ResetScore()
	{
		GameScore = 0;
		
		CleffsHit = 0;
		AccentsHit = 0;
		TreblesHit = 0;
		
		bonusScore = 100;
		
		scoreMultiplier = 10;
		baseMultiplier = 10;
		accentMulitplier = 1;
		
		MaxRockValue = 30;
		rockValue = 1;
		
		bInBonusArea = false;
	}
	
	
	public void AddScore(int val)
	{	
		// With rockValue 5 and accentMulitplier 2 this adds 10, then rockValue becomes 6, stopping
		// at MaxRockValue.
		GameScore += (rockValue * accentMulitplier);
		
		if(rockValue < MaxRockValue)
		{
			rockValue++;
		}
		
		UpdateScoreDisplay();
	}
	
	public void IncreaseMultiplier()
	{
		accentMulitplier++;
	}
	
	public void AddCleffs()
	{
		CleffsHit++;
	}
	
	public int GetCleffs()
	{
		return CleffsHit;
	}
	
	public void AddTreble()
	{
		TreblesHit++;
	}
	
	public void AddAccents()
	{
		AccentsHit++;
	}
	
	public void ResetMultiplier()
	{
		scoreMultiplier = baseMultiplier;
	}
	
	public void AddBonus(float percent)
	{
		
		// Clamping keeps the bonus between 0 and bonusScore, so 0.25 adds 25 when bonusScore is
		// 100.
		if(percent>1.0f)
			percent = 1.0f;
		else if(percent<0)
			percent = 0;
		
		GameScore += (int)(bonusScore * percent);
		UpdateScoreDisplay();
	}
	
	
	// update looks at the the amount of score to give, adds that score to the current and updates the display
	public void UpdateScore()
	{
		if(bInBonusArea)
		{
			// Points build up at bonusScore per second and only whole points are banked: 1.6 adds
			// 1 and keeps 0.6.
			bonusPoints += (bonusScore*Time.deltaTime);
			if(bonusPoints > 1.0f)
			{
				int scoreToAdd = (int)bonusPoints;
				GameScore += scoreToAdd;
				bonusPoints -= scoreToAdd;
			}
		}
		else if(!bInBonusArea && bonusPoints > 0)
		{
			// Leaving the bonus area drops any unbanked fraction.
			bonusPoints = 0;
		}
		UpdateScoreDisplay();
	}
	
	// updates the current score display
	public void UpdateScoreDisplay()
	{
		// Each label is looked up by name on every call, and a missing one is skipped.
		GameObject score = GameObject.Find("Level Score");
		if(score != null)
		{
			
			score.GetComponent<GUIText>().text = GameScore.ToString();
		}
		
		score = GameObject.Find("Level Score Multiplyer");
		if(score != null)
		{
			
			score.GetComponent<GUIText>().text = accentMulitplier.ToString();
		}
		
		score = GameObject.Find("Level Score Streak");
		if(score != null)
		{
			
			score.GetComponent<GUIText>().text = rockValue.ToString();
		}
	}
	
	public Texture2D GetLetterGrade()
	{
		// Each grade covers its lower threshold up to, but not including, the next one.
		if(GameScore >=0 && GameScore < GameManagerScript.GetInstance().DScoreLevel)
			return (Texture2D) Resources.Load("Images/letter_f");
		else if(GameScore >= GameManagerScript.GetInstance().DScoreLevel && GameScore < GameManagerScript.GetInstance().CScoreLevel)
			return (Texture2D) Resources.Load("Images/letter_d");
		else if(GameScore >= GameManagerScript.GetInstance().CScoreLevel  && GameScore < GameManagerScript.GetInstance().BScoreLevel)
			return (Texture2D) Resources.Load("Images/letter_c");
		else if(GameScore >= GameManagerScript.GetInstance().BScoreLevel  && GameScore < GameManagerScript.GetInstance().AScoreLevel)
			return (Texture2D) Resources.Load("Images/letter_b");
		else if(GameScore >= GameManagerScript.GetInstance().AScoreLevel  && GameScore < GameManagerScript.GetInstance().SScoreLevel)
			return (Texture2D) Resources.Load("Images/letter_a");
		else
			return (Texture2D) Resources.Load("Images/letter_s");
	}
	
}

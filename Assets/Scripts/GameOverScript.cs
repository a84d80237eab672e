/*
 * Puts the current game score into a ten-slot high-score table in PlayerPrefs, under keys
 * "HighScore N" and "Name N". Each GUI pass then draws labels and buttons that load other scenes.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int rank = 0;
		for (int i = 1; i <= 10; i++)
		{
			// Slot 1 is best. The first slot with a strictly lower score wins, so a tie ranks
			// below the older entry and an unset slot counts as 0.
			if (PlayerPrefs.GetInt("HighScore " + i) < GameScoreManager.GetInstance().GameScore)
			{
				rank = i;
				break;
			}
		}
		if (rank > 0)
		{
			// Shifts bottom-up so each entry is copied before it is overwritten. For rank 3, slot
			// 10 takes 9 and slot 4 takes 3, and the old slot 10 drops out.
			for (int i = 10; i >= rank + 1; i--)
			{
				PlayerPrefs.SetString("Name " + i, PlayerPrefs.GetString("Name " + (i-1)));
				PlayerPrefs.SetInt("HighScore " + i, PlayerPrefs.GetInt("HighScore " + (i-1)));
			}
			Debug.Log("RANK: " + rank);
			PlayerPrefs.SetString("Name " + rank, "");
			PlayerPrefs.SetInt("HighScore " + rank, GameScoreManager.GetInstance().GameScore);
		}
	}

	void OnGUI()
	{
		//Set up the labels where we will add our information
		GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.25f, 100, 20), "SCORE");
		GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.30f, 100, 20), "CLEFTS");
		GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.35f, 100, 20), "TREBLES");
		GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.40f, 100, 20), "ACCENTS");

		if(GUI.Button (new Rect(Screen.width * 0.45f, Screen.height * 0.75f, 100, 30), "Play Again"))
		{
			Application.LoadLevel("OurProject");			
		}
		
		if(GUI.Button (new Rect(Screen.width * 0.55f, Screen.height * 0.75f, 100, 30), "Main Menu"))
		{
			Application.LoadLevel("MainMenuScene");
		}

		if (GUI.Button (new Rect (Screen.width * 0.5f, Screen.height * 0.85f, 100, 30), "HighScores"))
			Application.LoadLevel("HighScoreScene");
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}

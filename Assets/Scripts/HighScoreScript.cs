/*
 * Shows the ten stored high scores in scene objects named Score1 to Score10, with buttons to
 * replay, open the main menu or reset the table. Awake fills the texts once when the scene loads.
 * After a reset the texts are filled again the same way, because nothing else refreshes them.
 */
using UnityEngine;

public class HighScoreScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void Awake()
	{	
		// Each object must exist with exactly this name and have a GUIText. A missing one throws,
		// and the lines after it do not run.
		GameObject.Find("Score1").guiText.text = PlayerPrefs.GetInt("HighScore 1").ToString();
		GameObject.Find("Score2").guiText.text = PlayerPrefs.GetInt("HighScore 2").ToString();
		GameObject.Find("Score3").guiText.text = PlayerPrefs.GetInt("HighScore 3").ToString();
		GameObject.Find("Score4").guiText.text = PlayerPrefs.GetInt("HighScore 4").ToString();
		GameObject.Find("Score5").guiText.text = PlayerPrefs.GetInt("HighScore 5").ToString();
		GameObject.Find("Score6").guiText.text = PlayerPrefs.GetInt("HighScore 6").ToString();
		GameObject.Find("Score7").guiText.text = PlayerPrefs.GetInt("HighScore 7").ToString();
		GameObject.Find("Score8").guiText.text = PlayerPrefs.GetInt("HighScore 8").ToString();
		GameObject.Find("Score9").guiText.text = PlayerPrefs.GetInt("HighScore 9").ToString();
		GameObject.Find("Score10").guiText.text = PlayerPrefs.GetInt("HighScore 10").ToString();

	}

	// Update is called once per frame
	void Update () {
	
	}


	void OnGUI()
	{
		//Back Button
		if(GUI.Button (new Rect(300 ,250 ,110,30), "Yes"))
		{
			Application.LoadLevel("OurProject");
		}
		
		if(GUI.Button (new Rect(450, 250, 110, 30), "No"))
		{
			Application.LoadLevel("MainMenuScene");
		}
	

		if (GUI.Button (new Rect(375, 300, 110, 30), "ResetHighScores"))
		{
			// Only the scores are zeroed. The "Name N" entries keep their old text.
			for (int i = 1; i <= 10; i++)
			{
				PlayerPrefs.SetInt("HighScore " + i, 0);
			}
			GameObject.Find("Score1").guiText.text = PlayerPrefs.GetInt("HighScore 1").ToString();
			GameObject.Find("Score2").guiText.text = PlayerPrefs.GetInt("HighScore 2").ToString();
			GameObject.Find("Score3").guiText.text = PlayerPrefs.GetInt("HighScore 3").ToString();
			GameObject.Find("Score4").guiText.text = PlayerPrefs.GetInt("HighScore 4").ToString();
			GameObject.Find("Score5").guiText.text = PlayerPrefs.GetInt("HighScore 5").ToString();
			GameObject.Find("Score6").guiText.text = PlayerPrefs.GetInt("HighScore 6").ToString();
			GameObject.Find("Score7").guiText.text = PlayerPrefs.GetInt("HighScore 7").ToString();
			GameObject.Find("Score8").guiText.text = PlayerPrefs.GetInt("HighScore 8").ToString();
			GameObject.Find("Score9").guiText.text = PlayerPrefs.GetInt("HighScore 9").ToString();
			GameObject.Find("Score10").guiText.text = PlayerPrefs.GetInt("HighScore 10").ToString();
		}
	}
}

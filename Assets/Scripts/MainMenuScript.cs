/*
 * The menu scene's frame work is passed to the GameManagerScript singleton. Start initializes it
 * and copies in the grade thresholds set in the Inspector, then OnGUI and Update forward each
 * frame to it.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	static public GameObject Game;
	public Texture2D PlayGameTexture;
	public Texture2D OptionsTexture;
	public Texture2D HighScoreTexture;
	public Texture2D BGTexture;

	public GUIStyle PlayGameStyle;
	public GUIStyle OptionStyle;
	public GUIStyle HighScoresStyle;

	/// <summary>
	/// Score thresholds for each grade letter, set in the Inspector and copied to the manager in
	/// Start.
	/// </summary>
	public float SScoreLevel;
	public float AScoreLevel;
	public float BScoreLevel;
	public float CScoreLevel;
	public float DScoreLevel;
	public float EScoreLevel;
	public float FScoreLevel;

	void Start()
	{
		// InitGame runs first, so any thresholds it assigns are replaced by the values below.
		GameManagerScript.GetInstance().InitGame();
		GameManagerScript.GetInstance().SScoreLevel = SScoreLevel;
		GameManagerScript.GetInstance().AScoreLevel = AScoreLevel;
		GameManagerScript.GetInstance().BScoreLevel = BScoreLevel;
		GameManagerScript.GetInstance().CScoreLevel = CScoreLevel;
		GameManagerScript.GetInstance().DScoreLevel = DScoreLevel;
		GameManagerScript.GetInstance().EScoreLevel = EScoreLevel;
		GameManagerScript.GetInstance().FScoreLevel = FScoreLevel;


	}

	void OnGUI()
	{
		GameManagerScript.GetInstance().OnGui();
	}
	
	void StartGame()
	{
		Debug.Log ("Starting the Game");
	}

	// Update is called once per frame
	void Update () 
	{
		GameManagerScript.GetInstance().UpdateGame();

	
	}
}

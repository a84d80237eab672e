using UnityEngine;

public class AudioScript : MonoBehaviour
{
	private bool FinalPlaying;
	
	// Use this for initialization
	void Start () 
	{
		FinalPlaying = false;
	}
	void OnLevelWasLoaded(int level)
	{
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameManagerScript.GetInstance().IsGameOver() || 
			GameManagerScript.GetInstance().bGamePaused || 
			GameManagerScript.GetInstance().IsLevelCleared() ||
			GameManagerScript.GetInstance().LevelLoaded == false)
		{
			// When the level is cleared, the final track is loaded once; FinalPlaying stops it
			// from restarting or pausing every frame; until then the music pauses in every other stopped
			// state.
			if (GameManagerScript.GetInstance().IsLevelCleared() && !FinalPlaying)
			{
				FinalPlaying = true;
				audio.clip = (AudioClip)(Resources.Load("Sounds/Music/MapFinal"));
				audio.Play();
			}
			else if (!FinalPlaying)
			{
				audio.Pause();
			}
		}
				
		// Resumes or restarts the music during normal play, including after a track has finished.
		if(audio.isPlaying == false &&
				GameManagerScript.GetInstance().bGamePaused == false &&
				GameManagerScript.GetInstance().IsGameOver() == false &&
			   	GameManagerScript.GetInstance().IsLevelCleared() == false &&
				GameManagerScript.GetInstance().LevelLoaded == true)
		{
			audio.Play();
		}	
	}
}

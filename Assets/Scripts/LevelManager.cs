using UnityEngine;

public class LevelManager : MonoBehaviour {
	public float LevelTimeSec;
	private float levelTimer;
	private bool bTimeOn;
	// Use this for initialization
	void Start () {
		bTimeOn = true;
		levelTimer = 0;
	
	}

	public void PauseGame()
	{
		bTimeOn = false;
	}

	public void UnPauseGame()
	{
		bTimeOn = true;
	}
	// Update is called once per frame
	void Update () {
		// Time only accumulates while unpaused, so LevelTimeSec counts active play time.
		if (bTimeOn)
			levelTimer += Time.deltaTime;

		if (levelTimer >= LevelTimeSec)
		{
		}
	}
}

/*
 * Moves the object along x at forwardVelocity units per second on each physics step. It only moves
 * while the game manager reports a loaded level that is not paused, over or cleared.
 */
using UnityEngine;

public class SimpleMovement : MonoBehaviour {
	public float forwardVelocity = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if (GameManagerScript.GetInstance().IsGameOver() ||
		    GameManagerScript.GetInstance().bGamePaused ||
		    GameManagerScript.GetInstance().IsLevelCleared() ||
		    GameManagerScript.GetInstance().LevelLoaded == false)
			return;

		float currentPos;
		currentPos = gameObject.transform.position.x;
		// Only x changes; y and z are kept.
		currentPos = currentPos + (forwardVelocity * Time.deltaTime);
		Vector3 NewPosition = new Vector3(currentPos, gameObject.transform.position.y, gameObject.transform.position.z);
		gameObject.transform.position = NewPosition;
	}
}

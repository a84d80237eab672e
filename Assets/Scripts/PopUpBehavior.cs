/*
 * Floating score text. At start it shows GameScoreManager's current rockValue, then for half a
 * second it rises each frame and fades from opaque black.
 */
using UnityEngine;

public class PopUpBehavior : MonoBehaviour {

	private float PopUpSpeed;
	private float FadeOutTime;
	private float riseHeight;
	private bool bPopUp;
	private float StartTime;
	// Use this for initialization
	void Start () {
		StartTime = Time.time;
		riseHeight = 5.5f;
		FadeOutTime = 0.5f;

		gameObject.GetComponent<TextMesh>().text = GameScoreManager.GetInstance().rockValue.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time <= StartTime + FadeOutTime)
		{
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + riseHeight, 10.0f);

			float AlphaAmount;
			// Alpha falls linearly from 1 to 0 over FadeOutTime. With 0.5 s it reaches 0.2 at 0.4
			// s, and the object is destroyed there.
			AlphaAmount = (StartTime + FadeOutTime - Time.time) / FadeOutTime; 
			Color newColor = new Color(0.0f, 0.0f, 0.0f,AlphaAmount);
			gameObject.GetComponent<TextMesh>().renderer.material.color = newColor;
			if (AlphaAmount <= 0.2f)
			     GameObject.DestroyImmediate(gameObject);
		}
	}
}

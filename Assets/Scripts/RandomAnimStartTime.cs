using UnityEngine;

public class RandomAnimStartTime : MonoBehaviour {

	private float randomStartTime;
	private float startTime;

	exSpriteAnimation ourAnim;
	// Use this for initialization
	void Start () {
		// A random delay of up to 6.5s staggers sprites so they do not animate in lockstep.
		randomStartTime = Random.Range(0.0f, 6.5f);
		startTime = Time.time;

		ourAnim = gameObject.GetComponent<exSpriteAnimation>();
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only starts the default clip when nothing is playing and the delay has passed.
		if (!ourAnim.IsPlaying() && Time.time >= startTime + randomStartTime)
			ourAnim.PlayDefault();
	}
}

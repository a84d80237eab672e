/*
 * Each frame, shows the watched object's audio playback time in this GUI text.
 */
using UnityEngine;

public class WatchLabel : MonoBehaviour {
	
	public GameObject watchObject;
	
	public void Update () {
		guiText.text = watchObject.audio.time.ToString();
	}
}

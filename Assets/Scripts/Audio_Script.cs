/*
 * Starts playback of the attached audio source when the object starts.
 */
using UnityEngine;

public class Audio_Script : MonoBehaviour {
	
	public void Start () {
		audio.Play();
	}
}

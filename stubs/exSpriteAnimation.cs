// Stand-in for the sprite animation component of the ex2D editor plug-in, which no registry
// serves: named clips with their lengths in seconds, timed by Time.time.
using UnityEngine;

public class exSpriteAnimation : MonoBehaviour
{
	/// <summary>Frames of every clip are shown at this rate.</summary>
	const float FramesPerSecond = 10f;

	public string defaultAnimation;
	public string[] animations = new string[0];
	public float[] lengths = new float[0];

	[System.NonSerialized]
	string current;
	[System.NonSerialized]
	float startTime;
	[System.NonSerialized]
	bool paused;

	/// <summary>Starts the named clip from its first frame; an unknown name plays nothing.</summary>
	public void Play(string name)
	{
		if (System.Array.IndexOf(animations, name) < 0)
			return;
		current = name;
		startTime = Time.time;
		paused = false;
	}

	public void PlayDefault()
	{
		Play(defaultAnimation);
	}

	public void Pause()
	{
		paused = true;
	}

	public bool IsPlaying()
	{
		return current != null && !paused && Time.time < startTime + lengths[System.Array.IndexOf(animations, current)];
	}

	public bool IsPlaying(string name)
	{
		return IsPlaying() && current == name;
	}

	/// <summary>The frame the playing clip shows, or -1 when none plays.</summary>
	public int GetCurFrameIndex()
	{
		return IsPlaying() ? (int)((Time.time - startTime) * FramesPerSecond) : -1;
	}
}

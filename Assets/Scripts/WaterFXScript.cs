/*
 * Plays sprite animations on all child objects together. Start caches the children, and PlayAnim
 * and PauseAnim act on each one that has an exSpriteAnimation.
 */
using UnityEngine;


public class WaterFXScript : MonoBehaviour {

	private GameObject[] WaterObjects;
	private bool bRipplePlaying;
	// Use this for initialization
	void Start () 
	{
		bRipplePlaying = false;
		int numChildren = gameObject.transform.childCount;
		WaterObjects = new GameObject[numChildren];
		for (int i = 0; i < numChildren; i++)
		{
			WaterObjects[i] = gameObject.transform.GetChild(i).gameObject;
		}


	
	}

	public void PlayWaterAnim(string animName)
	{
		// A ripple already playing is not restarted; any other name plays at once.
		if (animName == "Water_ripple")
		{
			if (!bRipplePlaying)
			{
				PlayAnim (animName);
				bRipplePlaying = true;
			}

		}
		else
		{
			PlayAnim(animName);
		}
	}

	public void PlayAnim(string animName)
	{
		for (int i = 0; i < WaterObjects.Length; i++)
		{
			if (WaterObjects[i].GetComponent<exSpriteAnimation>() != null)
				WaterObjects[i].GetComponent<exSpriteAnimation>().Play(animName);

		}
	}

	public void PauseAnim()
	{
		for (int i = 0; i < WaterObjects.Length; i++)
		{
			if (WaterObjects[i].GetComponent<exSpriteAnimation>() != null)
				WaterObjects[i].GetComponent<exSpriteAnimation>().Pause();
		}	}

	// Update is called once per frame
	void Update () 
	{
		if (bRipplePlaying)
		{
			// Only the first child is checked, so it must exist and have an exSpriteAnimation.
			// When its ripple ends, every child goes back to "Water_Idle".
			if (WaterObjects[0].GetComponent<exSpriteAnimation>().IsPlaying("Water_ripple") == false)
			{
                PlayWaterAnim("Water_Idle");
				bRipplePlaying = false;
			}
		}
	}
}

using UnityEngine;

public class RockBehavior : MonoBehaviour {
	/// <summary>
	/// Points for this rock; 10 unless set in the inspector.
	/// </summary>
	public int pointVal = 10;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

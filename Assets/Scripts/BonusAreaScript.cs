using UnityEngine;

public class BonusAreaScript : MonoBehaviour 
{
	public float enterX;
	public float exitX;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.name == "Baton")
		{
			// Records where the baton entered, read from the other object's x position.
			enterX = other.transform.position.x;
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		if(other.name == "Baton")
		{
			exitX = other.transform.position.x;
		}
	}
}

using UnityEngine;

/// <summary>
/// Moves the effect toward EndLocation for MovementDuration seconds, then destroys it once
/// TotalDuration has passed, so TotalDuration should be at least MovementDuration.
/// </summary>
public class AccentFxScript : MonoBehaviour 
{
	public float InitialHorizontalVelocity;
	public Vector3 AccelerationVector;
	public Vector3 EndLocation;
	public float MovementDuration;
	public float TotalDuration;
	public float HeightModifier;

	private Vector3 currentVelocity;
	private float currentDuration;

	// Use this for initialization
	void Start () 
	{
		//calculate how fast the rise portion needs to go
		float endHeight = EndLocation.y - gameObject.transform.position.y;
		// Height to cover divided by seconds, e.g. 120 units over 0.5 s gives 240 units per second
		// upward.
		float riseSpeed = endHeight / MovementDuration;

		currentVelocity.x = InitialHorizontalVelocity;
		currentVelocity.y = riseSpeed;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Movement update
		if (currentDuration < MovementDuration)
		{
			Vector3 tmpVector = gameObject.transform.position;
			
			currentVelocity += AccelerationVector * Time.deltaTime;
			
			tmpVector += (currentVelocity * Time.deltaTime);
			
			gameObject.transform.position = tmpVector;
		}

		//duration check
		currentDuration += Time.deltaTime;
		
		// Movement has stopped after MovementDuration, so the object holds still until this point.
		if (currentDuration > TotalDuration)
		{
			Destroy(gameObject);
		}
	}
}

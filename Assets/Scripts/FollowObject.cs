/*
 * Each frame, sets this object's x to the target's x plus followOffset, keeping its own y and z.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour
{

	public GameObject followTarget;
	public float followOffset;


	void Update () 
	{
		gameObject.transform.position = 
			new Vector3(followTarget.transform.position.x + followOffset,
			gameObject.transform.position.y,
			gameObject.transform.position.z);
	}

}

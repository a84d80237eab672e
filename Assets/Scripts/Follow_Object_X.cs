/*
 * Each frame, sets this object's x to the target's x plus an offset, keeping its own y and z.
 */
using UnityEngine;

public class Follow_Object_X : MonoBehaviour {
	
	public GameObject followTarget;
	
	public float followOffset = 0;
	
	public void Update () {
		Vector3 tempPos = gameObject.transform.position;
		tempPos.x = followTarget.transform.position.x + followOffset;
		gameObject.transform.position = tempPos;
	}
}

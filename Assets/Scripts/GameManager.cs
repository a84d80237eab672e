using UnityEngine;

/// <summary>
/// This manager has no fields and its Start and Update methods are empty.
/// </summary>
public class GameManager : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}

using UnityEngine;

[System.Serializable]
public class BonusAreaScript : MonoBehaviour {
	
	public float enterX = 0;
	public float exitX = 0;
	
	/// <summary>
	/// Records the x position where an object named exactly "Baton" enters this trigger; other
	/// colliders are ignored.
	/// </summary>
	public void OnTriggerEnter(Collider other) {
		if(other.name == "Baton")
			enterX = other.transform.position.x;
	}
	
	public void OnTriggerExit(Collider other) {
		if(other.name == "Baton") {
		}
	}
	
	public void Main() {
	}
	
}

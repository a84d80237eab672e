/*
 * Recycles background tiles in turn: once the current tile lies far enough left of this object, it
 * jumps to the next slot ahead and the next tile becomes current.
 */
using UnityEngine;

public class BackgroundScroller : MonoBehaviour {
	
	public GameObject[] background;
	
	public int currentBackground = 0;
	
	public int backgroundWidth = 1920;
	public int backgroundStartOffset = 690;
	public int cameraSize = 540;
	
	public int currentSwapPosition = 1;
	
	public void Update() {
		if(background[currentBackground].transform.position.x < transform.position.x - (backgroundWidth + cameraSize) ) {
			// First swap: 690 + 1920 * 1 = 2610.
			int newBackgroundXPosition = backgroundStartOffset + backgroundWidth * currentSwapPosition;
			
			Vector3 tempPosition = background[currentBackground].transform.position;
			tempPosition.x = newBackgroundXPosition;
			background[currentBackground].transform.position = tempPosition;
			
			currentSwapPosition++;
			currentBackground++;
			
			// Only array entries 0 to 2 are cycled.
			if(currentBackground > 2)
				currentBackground = 0;
		}
	}
}

/*
 * Shows the GUI texture whose array index equals the given health value.
 */
using UnityEngine;

public class Health_Bar_Manager : MonoBehaviour {
	
	public Texture2D[] healthGUI;
	
	public void Update() {
		
	}
	
	public void SetHealthBar(int hp) {
		guiTexture.texture = healthGUI[hp];
	}
}

/*
 * Draws the health HUD on every GUI pass: the empty frame first, then the current health texture
 * on top in the same rectangle. Start shows the last texture, and SetHealthBar swaps in
 * healthGUI[hp], ignoring out-of-range values.
 */
using UnityEngine;

public class HealthBarManager : MonoBehaviour 
{
	public Texture2D[] healthGUI;
	public Texture2D HealthHud;
	public Texture2D EmptyHealth;
	
	// Use this for initialization
	void Start () 
	{
		Vector3 newPos = new Vector3(0.080f, 0.130f, 0.0f);
		guiTexture.transform.position = newPos;
		
		HealthHud = healthGUI[healthGUI.Length-1];
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnGUI()
	{
		GUI.color = Color.white;
		GUI.DrawTexture(new Rect( Screen.width*0.012f, Screen.height*0.050f, 110.0f, 78.0f), EmptyHealth);
		GUI.DrawTexture(new Rect( Screen.width*0.012f, Screen.height*0.050f, 110.0f, 78.0f), HealthHud);
	}
	
	public void SetHealthBar(int hp)
	{
		Debug.Log("HP is "+hp+" and Length is "+healthGUI.Length);
		if(hp >=0 && (hp < healthGUI.Length))
		{
			HealthHud = healthGUI[hp];
		}
	}
}

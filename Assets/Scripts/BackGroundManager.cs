using UnityEngine;


/// <summary>
/// Moves four background layers in x each physics step and wraps panels that fall behind this
/// object's x so every layer keeps looping.
/// </summary>
public class BackGroundManager : MonoBehaviour
{
	public GameObject[] background;
	public int currentBackground;
	public int backgroundWidth;
	public int backgroundStartOffset;
	public int cameraSize;
	// Hacky counters for pseudo parallax
	public float Layer1Speed;
	public float Layer2Speed;
	public float Layer3Speed;
	public float Layer4Speed;

    public int currentSwapPosition = 0;

    public GameObject[] Layer1BGs;
    public GameObject[] Layer2BGs;
    public GameObject[] Layer3BGs;
    public GameObject[] Layer4BGs;


	// Use this for initialization
	void Start ()
    {
		currentBackground = 0;
		// Speeds are set here and overwrite any values set in the Inspector; each deeper layer is
		// 50 slower, giving 842, 792, 742 and 692.
		Layer1Speed = 842f;
		Layer2Speed = Layer1Speed - 50f;
		Layer3Speed = Layer2Speed - 50f;
		Layer4Speed = Layer3Speed - 50f;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
    {
		// All five checks are read every step, so scrolling resumes as soon as every one of them
		// clears.
		if (GameManagerScript.GetInstance ().IsGameOver () ||
			GameManagerScript.GetInstance ().bGamePaused ||
			GameManagerScript.GetInstance().IsLevelCleared() ||
			GameManagerScript.GetInstance().bStopBackground ||
			!GameManagerScript.GetInstance().LevelLoaded)
            return;
		// Move every layer by its own speed. A BG is considered "centered" if it's within the bounds of +/- backgroundWidth away from the camera.
		// When a BG leaves that boundary, we place it evenly after the next BG of its layer so the layer keeps looping.

		for(int i = 0; i < 3; i++)
		{
            // The speed is scaled by Time.deltaTime, so at 842 and a 0.02 step a panel moves 16.84
            // units per step.
            var newX = Layer1BGs[i].transform.position.x + (Layer1Speed) * Time.deltaTime;
		    Vector3 newPos = new Vector3(
		        newX,
		        Layer1BGs[i].transform.position.y,
		        Layer1BGs[i].transform.position.z);

		    Layer1BGs[i].transform.position = newPos;

		    // Layer 1 has an extra 32-unit margin before wrapping, unlike the other layers, which
		    // wrap at exactly backgroundWidth behind.
		    if (Layer1BGs[i].transform.position.x < (transform.position.x - (backgroundWidth + 32)))
			{
				// We've fallen off the left side, so move it after the next background
				if(i == 0)
				{
				    // Panels 0, 1 and 2 each wrap to after the panel before them in the ring (0
				    // after 2, 1 after 0, 2 after 1), so the array order must match the order the
				    // panels sit on screen.
				    Vector3 otherPos = Layer1BGs[2].transform.position;
				    // The 5-unit overlap avoids a visible seam; with a width of 1024 the panel
				    // lands 1019 past its neighbour.
				    Vector3 wrappedPos = new Vector3(otherPos.x + backgroundWidth - 5f,
                        Layer1BGs[i].transform.position.y,
                        Layer1BGs[i].transform.position.z);
				    Layer1BGs[i].transform.position = wrappedPos;
				}
				else if(i == 1)
				{
				    Vector3 otherPos = Layer1BGs[0].transform.position;
				    Vector3 wrappedPos = new Vector3(otherPos.x + backgroundWidth - 5f,
				        Layer1BGs[i].transform.position.y,
				        Layer1BGs[i].transform.position.z);
				    Layer1BGs[i].transform.position = wrappedPos;
				}
				else
				{
				    Vector3 otherPos = Layer1BGs[1].transform.position;
                    Vector3 wrappedPos = new Vector3(otherPos.x + backgroundWidth - 5f,
				        Layer1BGs[i].transform.position.y,
				        Layer1BGs[i].transform.position.z);
				    Layer1BGs[i].transform.position = wrappedPos;
				}
			}
		}

		// Layers 2 to 4 only ever use indices 0 and 1, so each of those arrays needs at least two
		// panels, while Layer1BGs needs three.
		for(int i = 0; i < 2; i++)
		{
		    var newX2 = Layer2BGs[i].transform.position.x + (Layer2Speed) * Time.deltaTime;
		    Vector3 newPos2 = new Vector3(
		        newX2,
		        Layer2BGs[i].transform.position.y,
		        Layer2BGs[i].transform.position.z);
		    Layer2BGs[i].transform.position = newPos2;

			if (Layer2BGs[i].transform.position.x < (transform.position.x - (backgroundWidth)))
			{
				// We've fallen off the left side, so move it after the other background
				if(i == 0)
				{
				    // With two panels, a wrapping panel always moves to after the other one.
				    Vector3 otherPos = Layer2BGs[1].transform.position;
				    Vector3 wrappedPos = new Vector3(otherPos.x + backgroundWidth - 5f,
				        Layer2BGs[i].transform.position.y,
				        Layer2BGs[i].transform.position.z);
				    Layer2BGs[i].transform.position = wrappedPos;
				}
				else
				{
				    Vector3 otherPos = Layer2BGs[0].transform.position;
				    Vector3 wrappedPos = new Vector3(otherPos.x + backgroundWidth - 5f,
				        Layer2BGs[i].transform.position.y,
				        Layer2BGs[i].transform.position.z);
				    Layer2BGs[i].transform.position = wrappedPos;
				}
			}

            // Layers 3 and 4 move in the same pass as layer 2, using the same index i.
            var newX3 = Layer3BGs[i].transform.position.x + (Layer3Speed) * Time.deltaTime;
            Vector3 newPos3 = new Vector3(
                newX3,
                Layer3BGs[i].transform.position.y,
                Layer3BGs[i].transform.position.z);
            Layer3BGs[i].transform.position = newPos3;

		    if (Layer3BGs[i].transform.position.x < (transform.position.x - (backgroundWidth)))
		    {
		        // We've fallen off the left side, so move it after the other background
		        if (i == 0)
		        {
		            Vector3 otherPos = Layer3BGs[1].transform.position;
		            Vector3 wrappedPos = new Vector3(otherPos.x + backgroundWidth - 5f,
		                Layer3BGs[i].transform.position.y,
		                Layer3BGs[i].transform.position.z);
		            Layer3BGs[i].transform.position = wrappedPos;
		        }
		        else
		        {
		            Vector3 otherPos = Layer3BGs[0].transform.position;
		            Vector3 wrappedPos = new Vector3(otherPos.x + backgroundWidth - 5f,
		                Layer3BGs[i].transform.position.y,
		                Layer3BGs[i].transform.position.z);
		            Layer3BGs[i].transform.position = wrappedPos;
		        }
		    }
			
			var newX4 = Layer4BGs[i].transform.position.x + (Layer4Speed) * Time.deltaTime;
			Vector3 newPos4 = new Vector3(
				newX4,
				Layer4BGs[i].transform.position.y,
				Layer4BGs[i].transform.position.z);
			Layer4BGs[i].transform.position = newPos4;

			if (Layer4BGs[i].transform.position.x < (transform.position.x - (backgroundWidth)))
			{
				// We've fallen off the left side, so move it after the other background
				if(i == 0)
				{
					Vector3 otherPos = Layer4BGs[1].transform.position;
					Vector3 wrappedPos = new Vector3(otherPos.x + backgroundWidth - 5f,
						Layer4BGs[i].transform.position.y,
						Layer4BGs[i].transform.position.z);
					Layer4BGs[i].transform.position = wrappedPos;
				}
				else
				{
					Vector3 otherPos = Layer4BGs[0].transform.position;
					Vector3 wrappedPos = new Vector3(otherPos.x + backgroundWidth - 5f,
						Layer4BGs[i].transform.position.y,
						Layer4BGs[i].transform.position.z);
					Layer4BGs[i].transform.position = wrappedPos;
				}
			}
		}

    }
}

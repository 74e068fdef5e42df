using UnityEngine;

/// <summary>
/// Relays touches on this GUI texture to the ball as the pass button state.
/// </summary>
public class Pass_Script : MonoBehaviour {

	public GameObject sphere;
	
	// Update is called once per frame
	void Update () {
	
		bool pressed = false;
		foreach (Touch touch in Input.touches)
		{

			// A touch ending on the button sets the flag; the frame's other touches don't clear it.
			if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
			{
				
				sphere.GetComponent<Sphere>().pressiPhonePassButton = true;
				pressed = true;
				
			}
			else if (!pressed)
			{
				sphere.GetComponent<Sphere>().pressiPhonePassButton = false;
			}	
		}
	}
}

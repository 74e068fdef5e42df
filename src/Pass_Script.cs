using UnityEngine;

/// <summary>
/// Relays touches on this GUI texture to the ball as the pass button state.
/// </summary>
public class Pass_Script : MonoBehaviour {

	public GameObject sphere;
	
	// Update is called once per frame
	void Update () {
	
		foreach (Touch touch in Input.touches)
		{

			// Every touch in the frame overwrites the flag, so with several touches the last one
			// decides it.
			if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
			{
				
				sphere.GetComponent<Sphere>().pressiPhonePassButton = true;
				
			}
			else
			{
				sphere.GetComponent<Sphere>().pressiPhonePassButton = false;
			}	
		}
	}
}

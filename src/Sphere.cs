using UnityEngine;

/// <summary>
/// The ball. Pass_Script sets pressiPhonePassButton when a touch ends on the pass button.
/// </summary>
public class Sphere : MonoBehaviour {

	public bool pressiPhonePassButton = false;
}

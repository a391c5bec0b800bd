using UnityEngine;

/// <summary>
/// This only stores a value. No logic runs here.
/// </summary>
public class RCCAIBrakeZone : MonoBehaviour {

	public float targetSpeed = 50f;		// Target speed of this brake zone

}

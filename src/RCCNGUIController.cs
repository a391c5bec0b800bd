using UnityEngine;

/// <summary>
/// RCCNGUIController input management for NGUI Controller Buttons
/// </summary>
public class RCCNGUIController : MonoBehaviour {

	// Input
	public float input;
	private bool pressing;
	// How much sensitive input
	public float sensitivity = 3f;

	void Start () {}
		
	// NGUI call this function when pressed
	void OnPress(bool isPressed){

		if(isPressed){
			pressing = true;
		}else{
			pressing = false;
		}

	}

	/// <summary>
	/// Input ramps linearly: with sensitivity 3 it goes from 0 to 1 in about 0.33 s, and falls the
	/// same way.
	/// </summary>
	void Update () {

		// Adding input if pressed
		if(pressing)
			input += Time.deltaTime * sensitivity;
		else
			// Reducing input if not pressed
			input -= Time.deltaTime * sensitivity;

		// Input between clamped between 0 and 1
		if(input < 0)
			input = 0;
		if(input > 1)
			input = 1;
	}
}

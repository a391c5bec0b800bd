// Stand-in for the vehicle script of the car controller asset: RCCEnterExitPlayer's
// SendMessage("Act", player) reaches it on the vehicle's root object.
using UnityEngine;

public class RCCCarController : MonoBehaviour {
	/// <summary>
	/// Takes the player in: the player's own object is switched off while it drives.
	/// </summary>
	void Act(GameObject _objPlayer) {
		_objPlayer.SetActive(false);
		Debug.Log(gameObject.name + " takes " + _objPlayer.name + " in");
	}
}

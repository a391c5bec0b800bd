/*
 * Each frame casts a ray forward up to maxRayDistance, and any hit shows an on-screen prompt.
 * Pressing E then sends "Act" with this object to the hit object's root, and roots without that
 * method ignore it.
 */
using UnityEngine;

//This script to get player enter near of Vehicle

public class RCCEnterExitPlayer : MonoBehaviour {

	public float maxRayDistance = 2f;
	private bool showGui = false;

	void Update (){

		Vector3 direction = transform.TransformDirection(Vector3.forward);

		RaycastHit hit;
		if (Physics.Raycast(transform.position, direction, out hit, maxRayDistance)){
				showGui = true;

				if(Input.GetKeyDown(KeyCode.E)){
					hit.transform.root.SendMessage("Act",this.gameObject,SendMessageOptions.DontRequireReceiver);
				}
			}else
				showGui = false;
	}

	void OnGUI() {
	    if(showGui)
			GUI.Label(new Rect(Screen.width - Screen.width/1.7f, Screen.height - Screen.height/1.4f, 800, 100),"Press ''E'' key to Get In");
	}

}

using UnityEngine;
using System.Collections.Generic;

public class RCCAIBrakeZonesContainer : MonoBehaviour {

	// Containing all breaking zones as transform
	public List<Transform> brakeZones = new List<Transform>();

	// Draw Gizmos
	void OnDrawGizmos() {

		// Every listed transform needs a BoxCollider, because its size sets the drawn cube.
		for (int i = 0; i < brakeZones.Count; i++) {
			
			// With this matrix, the cube at the origin follows the zone's position, rotation and
			// scale.
			Gizmos.matrix = brakeZones[i].transform.localToWorldMatrix;
			Gizmos.color = new Color (1f, 0f, 0f, .25f);

			// Use size of Box Collider attached for resizing curren brake zone
			var extents = brakeZones [i].GetComponent<BoxCollider> ().size;

			// And finally draw cube
			Gizmos.DrawCube(Vector3.zero,extents);
		}

	}

}

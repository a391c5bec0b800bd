using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// R CC AI waypoints container = to arrange AI waypoints
/// </summary>
public class RCCAIWaypointsContainer : MonoBehaviour
{
    // Total waypoints count
    public List<Transform> waypoints = new List<Transform>();

    // Draw Gizmos
    void OnDrawGizmos()
    {
        // Row of waypoints
        for (int i = 0; i < waypoints.Count; i++)
        {
            // And just paint them
            Gizmos.color = new Color(0f, 1f, 1f, .3f);
            // Wire sphere and small radius sphere
            Gizmos.DrawSphere(waypoints[i].transform.position, 2f);
            // Gizmos draw only in the Scene view. Radii are world units around each waypoint.
            Gizmos.DrawWireSphere(waypoints[i].transform.position, 20f);

            // Line Please
            if ((i < waypoints.Count - 1) && waypoints[i] && waypoints[i + 1] && (waypoints.Count > 0))
            {
                // Green segments join each waypoint to the next one in list order, and then join
                // the last back to the first.
                Gizmos.color = Color.green;

                // Select 2 points and draw line between them
                if (i < waypoints.Count - 1)
                    Gizmos.DrawLine(waypoints[i].position, waypoints[i + 1].position);

                // Close the loop from the last waypoint back to the first
                if (i < waypoints.Count - 2)
                    Gizmos.DrawLine(waypoints[waypoints.Count - 1].position, waypoints[0].position);
            }
        }
    }
}

/*
 * Holds one global flag, true unless other code changes it, readable without an instance.
 */
using UnityEngine;

public class DeployMode : MonoBehaviour {
    public static bool mbIsDeployMode = true;
}

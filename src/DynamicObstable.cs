/*
 * Caches the child rigidbodies once in Awake. When a collider tagged Player or PlayerBody hits
 * this object or enters its trigger, each cached body is detached and made non-kinematic, so
 * physics takes over.
 */
using UnityEngine;

public class DynamicObstable : MonoBehaviour {
     Rigidbody[] mobjObstacles;
    // Use this for initialization
    void Awake () {
        InitializeVar();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void FixedUpdate () { 
    
    }

	void OnEnable () { 
    
    }
    void OnDisable () { 
    
    }

    void InitializeVar()
    { 
        // The array is filled only here, so bodies added later are never released;
        // GetComponentsInChildren also returns a Rigidbody on this object itself.
        mobjObstacles = transform.GetComponentsInChildren<Rigidbody>();
    
    }

    void OnCollisionEnter(Collision _objCollObj)
    {
        if (IsPlayer(_objCollObj.collider))
        {
            Fire();
        }
    
    
    }

    void OnTriggerEnter(Collider _objCollObj)
    {
        if (IsPlayer(_objCollObj))
        {
            Fire();
        }
    }


    /// <summary>
    /// Can run more than once; later calls repeat the same unparenting on the cached array.
    /// </summary>
    void Fire()
    {
        foreach (Rigidbody objRigit in mobjObstacles)
        {
            objRigit.gameObject.transform.parent = null;
            objRigit.isKinematic = false;
        }
    }

    bool IsPlayer(Collider _objColl)
    {
        return (_objColl.tag == "Player" || _objColl.tag == "PlayerBody" );
    }
}

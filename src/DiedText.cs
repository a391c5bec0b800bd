/*
 * Each time the object is enabled, its Text shows one serialized message picked at random; an
 * empty list makes the lookup throw.
 */
using UnityEngine;

public class DiedText : MonoBehaviour {
    [SerializeField]string[] mstrDieMsg;

    void OnEnable()
    {
        GetComponent<UnityEngine.UI.Text>().text = mstrDieMsg[Random.Range(0, mstrDieMsg.Length)];
    }
    
}

/*
 * When no camera renders the object any more, logs it and pushes it 10.24 units further along z.
 */
using UnityEngine;

public class BgMove : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }

    void OnBecameInvisible()
    {
        Debug.Log("xxxOnBecameInvisible");
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 10.24f);
    }
}

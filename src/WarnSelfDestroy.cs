/*
 * Destroys its own GameObject 0.2 seconds after Start, through a delayed Invoke.
 */
using UnityEngine;

public class WarnSelfDestroy : MonoBehaviour 
{
	void Start () 
    {
        Invoke("SelfDestroy", 0.2f);
	}

    void SelfDestroy()
    {
        Destroy(this.gameObject);
    }
}

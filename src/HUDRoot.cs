/*
 * Stores its own GameObject in a static field during Awake.
 */
using UnityEngine;

public class HUDRoot : MonoBehaviour
{
    public static GameObject go;
    void Awake()
    {
        go = gameObject;
    }
}

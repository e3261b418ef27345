/*
 * Holds only a public static Instance slot of this type; nothing here assigns it.
 */
using UnityEngine;

public class OperationControl : MonoBehaviour {

    public  static OperationControl Instance;
}

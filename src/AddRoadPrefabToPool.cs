/*
 * Declares an edit-mode component that has no members or behaviour of its own.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AddRoadPrefabToPool : MonoBehaviour {
}

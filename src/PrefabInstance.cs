/*
 * Component holding a prefab reference that also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PrefabInstance : MonoBehaviour {
	public GameObject prefab;
}

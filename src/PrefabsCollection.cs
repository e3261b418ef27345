/*
 * Holds editor-set lists of item and road prefabs. Each lookup instantiates a fresh copy of the
 * first prefab whose name matches, or returns null when none matches.
 */
using UnityEngine;
using System.Collections.Generic;


[ExecuteInEditMode]
public class PrefabsCollection : MonoBehaviour {

    public bool refreshRoadPrefabs = false;
    public bool refreshItemPrefabs = false;

    [SerializeField]
   public List<Transform> itemPrefabs = new List<Transform>();

    [SerializeField]
    public List<Transform> roadprefabs = new List<Transform>();

    public Transform getItemTransformByName(string name)
    {
        for (int i = 0; i < itemPrefabs.Count; i++)
        {
            // An error on one item entry is logged, and the search moves on to the next entry.
            try
            {

            

            if (itemPrefabs[i].name == name)
            {
                Transform trans = Object.Instantiate(itemPrefabs[i]) as Transform;
                return trans;
            }
            }
            catch
            {
                Debug.LogError("error in  "+ itemPrefabs[i].name);
            }
        }
        return null;
    }

    public Transform getRoadTransformByName(string name)
    {
        for (int i = 0; i < roadprefabs.Count; i++)
        {
            // Unlike the item lookup, an error on a road entry here propagates out of the method.
            if (roadprefabs[i].name == name)
            {
                Transform trans = Object.Instantiate(roadprefabs[i]) as Transform;
                return trans;
            }
        }
        return null;
    }
}

using UnityEngine;

/// <summary>
/// Puts an object and everything under it on one layer, so a camera's culling mask sees the whole model.
/// </summary>
public class LayerHelper
{
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform trans = go.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            SetLayer(trans.GetChild(i).gameObject, layer);
        }
    }
}

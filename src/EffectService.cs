/*
 * Instantiates effect prefabs loaded from Resources, one folder for model effects and one for UI
 * effects. Both kinds then get the same setup: unit scale, the target's rotation and optional
 * parenting.
 */
using UnityEngine;

public class EffectService : SingletonNoMono<EffectService>
{
    /// <summary>
    /// Returns null for an empty id or a missing prefab. The prefab is placed at posFX in world
    /// space, then scaled, rotated and optionally parented.
    /// </summary>
    public GameObject CreateModelEffect(Transform target, string effectId, Vector3 posFX, bool isAsChild = true)
    {
        if (string.IsNullOrEmpty(effectId))
            return null;
        GameObject prefab = LoadModelEffect (effectId);
        // When Resources.Load finds nothing, Instantiate is skipped and null is returned before
        // target is used.
        GameObject effectGo = prefab == null ? null : (GameObject)GameObject.Instantiate (prefab, posFX, Quaternion.identity);
        if (effectGo == null) {
            return null;
        }

        CreateEffect (ref effectGo, ref target, ref isAsChild);
        return effectGo;
    }

    public GameObject CreateUIEffect(Transform target, string effectId, Vector3 posFX, bool isAsChild = true)
    {
        if (string.IsNullOrEmpty(effectId))
            return null;
        GameObject prefab = LoadEffectUI (effectId);
        GameObject effectGo = prefab == null ? null : (GameObject)GameObject.Instantiate (prefab, posFX, Quaternion.identity);
        if (effectGo == null) {
            return null;
        }

        CreateEffect (ref effectGo, ref target, ref isAsChild);
        return effectGo;
    }

    /// <summary>
    /// Rotate adds the target's Euler angles to the identity rotation given at spawn, so the effect
    /// matches the target's orientation. Setting Transform.parent keeps the world position posFX. A
    /// null target throws here.
    /// </summary>
    private void CreateEffect(ref GameObject effectGo, ref Transform target, ref bool isAsChild)
    {
        effectGo.transform.localScale = Vector3.one;
        effectGo.transform.Rotate (target.transform.rotation.eulerAngles);
        if (isAsChild)
            effectGo.transform.parent = target;
    }

    private GameObject LoadModelEffect(string effectId)
    {
        // With effectId "Fire" the path is Prefabs/Effect/Model/Fire; the cast throws if the asset
        // found is not a GameObject.
        return (GameObject)Resources.Load (string.Format ("Prefabs/Effect/Model/{0}", effectId));
    }

    private GameObject LoadEffectUI(string effectId)
    {
        return (GameObject)Resources.Load (string.Format ("Prefabs/Effect/UI/{0}", effectId));
    }
}

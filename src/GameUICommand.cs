using UnityEngine;

/// <summary>
/// Commands the UI code shares: building a prefab under a parent, and measuring an attack for the
/// perfect/great damage display.
/// </summary>
public class GameUICommand
{
    /// <summary>
    /// Radius around the character searched for the monster an attack aims at.
    /// </summary>
    private const float ATTACK_CHECK_RADIUS = 100f;

    /// <summary>
    /// Instantiates the prefab at a Resources path under parent, named as the prefab (no
    /// "(Clone)"); isResetTransform puts it at the parent's origin with unit scale. Null, with an
    /// error logged, when no prefab is there.
    /// </summary>
    public static Transform InstantiatePrefab(string path, Transform parent, bool isResetTransform)
    {
        GameObject prefab = Resources.Load(path) as GameObject;
        if (null == prefab)
        {
            Debug.LogError("Prefab not found: " + path);
            return null;
        }
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        Transform trans = go.transform;
        if (null != parent)
        {
            trans.SetParent(parent, !isResetTransform);
        }
        if (isResetTransform)
        {
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
        }
        return trans;
    }

    /// <summary>
    /// Called when the player attacks: stores the distance from the character to the nearest live
    /// monster in GameData.AttackDistance, which decides whether the kill counts as perfect or
    /// great. With no monster near, the distance is beyond any.
    /// </summary>
    public static void SetAttackDamageType()
    {
        Vector3 charaPos = PlayerController.Instance.GetCurModelCharater().transform.position;
        float nearest = float.MaxValue;
        Collider[] colliders = Physics.OverlapSphere(charaPos, ATTACK_CHECK_RADIUS);
        for (int i = 0; i < colliders.Length; i++)
        {
            SkullBaseObs monster = colliders[i].GetComponentInParent<SkullBaseObs>();
            if (null != monster && monster.isActive)
            {
                nearest = Mathf.Min(nearest, Vector3.Distance(charaPos, monster.transform.position));
            }
        }
        GameData.Instance.AttackDistance = nearest;
    }
}

using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// Base of every pick-up. Taking one gives what its LevelPropData row says (score, gold, HP, MP, materials)
/// and takes it off the road; each pick-up adds its own sound, effect and power on top.
/// </summary>
public class PropsBase : ItemBase
{
    //吸附飞行速度（每秒）
    private const float AbsorbSpeed = 40f;

    protected SpawnPool pool;

    public override void GetItem()
    {
        // BloodProp and ChickenProp apply their row themselves after this.
        if (!(this is BloodProp) && !(this is ChickenProp))
        {
            MonoSingleton<DataCalculate>.Instance.AddValueByPropID(id);
        }
        if (isPlacedBySection)
        {
            // Its section still lists it and returns it to ItemsPool when it is recycled.
            gameObject.SetActive(false);
        }
        else
        {
            // Dropped or changed into by another item: nothing else would give it back.
            if (pool == null)
            {
                pool = PoolManager.Pools["ItemsPool"];
            }
            pool.Despawn(transform);
        }
    }

    /// <summary>
    /// Flies the item to the target after the delay (the magnet's pull, a dropped diamond), until the player
    /// takes it.
    /// </summary>
    public void UseAbsorbAnim(Transform target, float delay)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        isUseAbsorbing = true;
        StopAllCoroutines();
        StartCoroutine(AbsorbToTarget(target, delay));
    }

    IEnumerator AbsorbToTarget(Transform target, float delay)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        while (isUseAbsorbing && target != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.position, AbsorbSpeed * Time.deltaTime);
            yield return null;
        }
    }
}

/*
 * Plays pooled particle effects at world positions and returns each one to the ItemEffectsPool
 * once its play time has passed. Start sets the static Instance, so callers can only reach it
 * after this component has started. Each spawned effect is parented under this object while it
 * plays.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class ItemEffect : MonoBehaviour {

    public static ItemEffect Instance = null;

    SpawnPool pool;

    public void Init()
    {
        pool = PoolManager.Pools["ItemEffectsPool"];
    }
	// Use this for initialization
	void Start () {

        Instance = this;
        pool = PoolManager.Pools["ItemEffectsPool"];
	}

    public void PlayItemEffect(Vector3 pos)
    {
        Transform parti = pool.Spawn("E_P_daoji_0019");
        parti.parent = transform;

        parti.position = pos;
        parti.GetComponent<ParticleSystem>().Play();
        StartCoroutine(DelayRecycle(parti));
    }

    public void PlayItemEffect(Vector3 pos, string prefabName)
    {
        Transform parti = pool.Spawn(prefabName);
        parti.parent = transform;

        parti.position = pos;
        if (parti.GetComponent<ParticleSystem>()!=null)
        {
            // Play(true) also starts child particle systems. Effects without a ParticleSystem are
            // still spawned and recycled.
            parti.GetComponent<ParticleSystem>().Play(true);
        }
        StartCoroutine(DelayRecycle(parti));
    }


    IEnumerator DelayRecycle(Transform parti)
    {
        float effectTm = ParticleUtil.GetPSPlayTime(parti);
        yield return new WaitForSeconds(effectTm);
        pool.Despawn(parti);
    }
}

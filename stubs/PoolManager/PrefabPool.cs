// Replacement for PathologicalGames' PrefabPool (PoolManager plugin): the clones of one prefab, spawned (active) or
// despawned (inactive under the pool's group), with preload, a FIFO instance limit and culling of spare clones.
// Each clone is named after the prefab with its number in this pool (Level001, Level002, ...).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool cullDespawned;
        public int cullAbove = 50;
        public int cullDelay = 60;
        public bool limitInstances;
        public int limitAmount = 100;
        public bool limitFIFO;
        internal SpawnPool spawnPool;
        List<Transform> spawned = new List<Transform>();
        List<Transform> despawned = new List<Transform>();
        bool culling;
        int made;

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        int Total
        {
            get
            {
                spawned.RemoveAll(t => t == null);
                despawned.RemoveAll(t => t == null);
                return spawned.Count + despawned.Count;
            }
        }

        internal void Preload()
        {
            int amount = limitInstances ? Mathf.Min(preloadAmount, limitAmount) : preloadAmount;
            while (Total < amount)
            {
                despawned.Add(MakeClone());
            }
        }

        // An inactive clone under the group; cloned from an inactive asset, its Awake and OnEnable wait for its first spawn.
        Transform MakeClone()
        {
            GameObject source = prefab.gameObject;
            bool active = source.activeSelf;
            if (source.m_IsAsset)
            {
                source.SetActive(false);
            }
            Transform clone = ((GameObject)Object.Instantiate(source)).transform;
            source.SetActive(active);
            clone.gameObject.SetActive(false);
            clone.SetParent(spawnPool.group, false);
            made++;
            clone.name = prefab.name + made.ToString("000");
            return clone;
        }

        // A despawned clone if any, else a new one; at the limit, the oldest live clone (FIFO) or null.
        internal Transform Spawn()
        {
            Transform instance;
            int total = Total;
            if (despawned.Count > 0)
            {
                instance = despawned[0];
                despawned.RemoveAt(0);
            }
            else if (limitInstances && total >= limitAmount)
            {
                if (!limitFIFO || spawned.Count == 0)
                {
                    return null;
                }
                instance = spawned[0];
                spawned.RemoveAt(0);
                instance.gameObject.SetActive(false);
            }
            else
            {
                instance = MakeClone();
            }
            instance.SetParent(spawnPool.group, false);
            spawned.Add(instance);
            instance.gameObject.SetActive(true);
            return instance;
        }

        internal bool Despawn(Transform instance)
        {
            if (!spawned.Remove(instance))
            {
                // Despawning a clone that is already back in the pool changes nothing.
                return despawned.Contains(instance);
            }
            instance.gameObject.SetActive(false);
            instance.SetParent(spawnPool.group, false);
            despawned.Add(instance);
            if (cullDespawned && !culling && Total > cullAbove)
            {
                culling = true;
                spawnPool.StartCoroutine(Cull());
            }
            return true;
        }

        // With its pool, every clone goes, also the spawned ones placed elsewhere.
        internal void DestroyClones()
        {
            spawned.AddRange(despawned);
            foreach (Transform t in spawned)
            {
                if (t != null)
                {
                    Object.Destroy(t.gameObject);
                }
            }
            spawned.Clear();
            despawned.Clear();
        }

        IEnumerator Cull()
        {
            yield return new WaitForSeconds(cullDelay);
            culling = false;
            while (Total > cullAbove && despawned.Count > 0)
            {
                Object.Destroy(despawned[0].gameObject);
                despawned.RemoveAt(0);
            }
        }
    }
}

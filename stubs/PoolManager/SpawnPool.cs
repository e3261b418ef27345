// Replacement for PathologicalGames' SpawnPool (PoolManager plugin): a group object holding one PrefabPool per prefab;
// Spawn hands out a pooled clone, Despawn takes it back. A pool placed in a layout (poolName and prefabList set, as in
// the inspector) registers itself on Awake with an unlimited PrefabPool per listed prefab; Pools.Create makes one in
// code. The pool leaves PoolManager.Pools when its object is destroyed, and its clones are destroyed with it.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        public List<Transform> prefabList = new List<Transform>();
        public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
        List<PrefabPool> prefabPools = new List<PrefabPool>();

        public Transform group
        {
            get { return transform; }
        }

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            prefabPool.spawnPool = this;
            prefabPools.Add(prefabPool);
            prefabs[prefabPool.prefab.name] = prefabPool.prefab;
            prefabPool.Preload();
        }

        public Transform Spawn(string prefabName)
        {
            foreach (PrefabPool p in prefabPools)
            {
                if (p.prefab.name == prefabName)
                {
                    return p.Spawn();
                }
            }
            throw new KeyNotFoundException("SpawnPool " + poolName + " has no prefab named " + prefabName);
        }

        public void Despawn(Transform instance)
        {
            foreach (PrefabPool p in prefabPools)
            {
                if (p.Despawn(instance))
                {
                    return;
                }
            }
            Debug.LogError("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " was not spawned by this pool");
        }

        void Awake()
        {
            if (!string.IsNullOrEmpty(poolName))
            {
                PoolManager.Pools.Add(this);
                foreach (Transform prefab in prefabList)
                {
                    CreatePrefabPool(new PrefabPool(prefab));
                }
            }
        }

        void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
            foreach (PrefabPool p in prefabPools)
            {
                p.DestroyClones();
            }
        }
    }
}

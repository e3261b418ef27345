// Stand-in for PathologicalGames' SpawnPool (PoolManager plugin): a group object holding one PrefabPool per prefab;
// Spawn hands out a pooled clone, Despawn takes it back. The pool leaves PoolManager.Pools when its object is destroyed.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        internal string poolName;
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

        void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }
    }
}

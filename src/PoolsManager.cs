/*
 * Builds a named SpawnPool under this object at startup, adds one preloaded, capped pool per
 * prefab in poolPrefab, and publishes itself as instance.
 */
using UnityEngine;
using PathologicalGames;
public class PoolsManager : MonoBehaviour {

	public Transform[] poolPrefab;
	public static PoolsManager instance;
	private SpawnPool pool ;
	public string poolName = "Pools";
	public int spawnAmount = 10;
	void Start () {
		instance = this;

		pool = PoolManager.Pools.Create (poolName);
		pool.group.parent = transform;
		pool.group.localPosition = new Vector3(1.5f,0f,0f);
		pool.group.localRotation =Quaternion.identity;

		foreach( Transform prefab in poolPrefab){
			PrefabPool prefabPool = new PrefabPool (prefab);
			prefabPool.preloadAmount = spawnAmount; 
			prefabPool.cullDespawned  = true;
			prefabPool.cullAbove = 10;
			prefabPool.cullDelay = 1;
			// Caps live instances at five per prefab; with FIFO on, spawning past the cap reuses
			// the oldest active instance.
			prefabPool.limitInstances =  true;
			prefabPool.limitAmount = 5;
			prefabPool.limitFIFO = true;
			pool.CreatePrefabPool(prefabPool);

		}
		Transform coinPrefab = PoolManager.Pools["ItemsPool"].prefabs ["Coin"];

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

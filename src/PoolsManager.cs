using UnityEngine;
using PathologicalGames;
public class PoolsManager : MonoBehaviour {

	public Transform[] poolPrefab;
	public static PoolsManager instance;
	private SpawnPool pool ;
	public string poolName = "Pools";
	public int spawnAmount = 10;
	void Start () {
		// Set in Start, so other scripts see a null instance until this Start has run.
		instance = this;

		pool = PoolManager.Pools.Create (poolName);
		pool.group.parent = transform;
		pool.group.localPosition = new Vector3(1.5f,0f,0f);
		pool.group.localRotation =Quaternion.identity;

		// Each prefab gets its own pool. It preloads spawnAmount copies, keeps at most 5 live with
		// first-in-first-out reuse, and culls despawned copies above 10.
		foreach( Transform prefab in poolPrefab){
			PrefabPool p = new PrefabPool (prefab);
			p.preloadAmount = spawnAmount; 
			p.cullDespawned  = true;
			p.cullAbove = 10;
			p.cullDelay = 1;
			p.limitInstances =  true;
			p.limitAmount = 5;
			p.limitFIFO = true;
			pool.CreatePrefabPool(p);

		}
		Transform TransformBer = PoolManager.Pools["ItemsPool"].prefabs ["Coin"];

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using System;
using UnityEngine;

[RequireComponent(typeof(PropManager))]
public class test : MonoBehaviour {

    public PropManager propMgr;
    public Transform obj;

	// Use this for initialization
	void Start () {
      
        // RequireComponent guarantees the PropManager this looks up is present.
        propMgr = GetComponent<PropManager>();
        propMgr.LoadCoinMethodRight(obj, Vector3.zero, 6, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {


        // The second assignment overwrites the first, so each frame the seed is set again to the tick count.
        UnityEngine.Random.seed = DateTime.Today.Millisecond;
        UnityEngine.Random.seed = Environment.TickCount;
	}
}

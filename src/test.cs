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


        // The second assignment overwrites the first, so the seed ends up as the tick count, which
        // is reset on every frame.
        UnityEngine.Random.seed = DateTime.Today.Millisecond;
        UnityEngine.Random.seed = Environment.TickCount;
	}
}

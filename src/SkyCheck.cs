/*
 * Recycles three sky backgrounds. Once the middle one's screen x reaches the left edge, the first
 * is placed 10.24 units past it along z, and the array rotates so that background becomes last.
 */
using UnityEngine;
using PathologicalGames;

public class SkyCheck : MonoBehaviour
{
    Transform SkyTran;
    SpawnPool poolSky;
    Vector3 NextRoadPos = new Vector3(-10, 0, 0);
    Vector3 NextRoadRotation = Vector3.zero;

    public GameObject[] SkyBg;

    // Use this for initialization
    void Start ()
    {
       
    }
	
	// Update is called once per frame
	void Update () {
        Vector2 screenPos = Camera.main.WorldToScreenPoint(SkyBg[1].transform.position);
        if (screenPos.x <= 0)
        {
            GameObject firstSky = SkyBg[0];
            firstSky.transform.position = SkyBg[1].transform.position + new Vector3(0, 0, 10.24f);
            SkyBg[0] = SkyBg[1];
            SkyBg[1] = SkyBg[2];
            SkyBg[2] = firstSky;
        }
        
    }
    void OnBecameInvisible()
    {
        Debug.Log("OnBecameInvisible");
    }
}

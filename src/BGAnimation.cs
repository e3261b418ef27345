/*
 * Scrolls every child of this transform each frame by moveDeltaPos plus a per-child offset. Frames
 * are skipped while the game is paused or the player stays put. A child that passes x -9 is moved
 * forward 20.48 units.
 */
using UnityEngine;

public class BGAnimation : MonoBehaviour {

    public bool isRandomSpeed = false;
    public Vector3 moveDeltaPos = Vector3.zero;
    Vector3[] speedOffsets;
    // Use this for initialization
    void Start ()
    {
        speedOffsets = new Vector3[this.transform.childCount];
        for (int i = 0; i < speedOffsets.Length; i++)
        {
            if (isRandomSpeed)
            {
                // The offsets are negative x, so with isRandomSpeed each child drifts left a
                // little faster than moveDeltaPos alone.
                speedOffsets[i] = new Vector3(Random.Range(-0.05f, -0.025f), 0, 0);
            }
            else
            {
                speedOffsets[i] = Vector3.zero;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (DataCenter.Instance.GameData.IsPause)
        {
            return;
        }
        if (PlayerController.Instance.isStay)
        {
            return;
        }
        for (int i=0;i<this.transform.childCount;i++)
        {
            // The index relies on the child count being the same as it was in Start.
            this.transform.GetChild(i).localPosition += (moveDeltaPos+speedOffsets[i])*Time.deltaTime;
            if (this.transform.GetChild(i).localPosition.x<-9f)
            {
                // Example: x -9.1 becomes 11.38.
                this.transform.GetChild(i).localPosition += new Vector3(20.48f, 0, 0);
            }
        }
	}
}

/*
 * Holds a road piece's type, length and its start and end marker transforms. Init caches the
 * markers' local positions into startPointPos and endPointPos and returns the end position; the
 * properties let other code overwrite those cached values afterwards.
 */
using UnityEngine;

public class RoadBase : MonoBehaviour {

	public RoadType roadType;
    public float roadLength;
    public Transform endPointTransform;
    public Transform startPointTransform;
    public Transform roadSafeRebornPoint;
    private Vector3 mEndPointPos = Vector3.zero;
    private Vector3 mStartPointPos = Vector3.zero;
    public Vector3 endPointPos
    {
        get
        {
            return mEndPointPos;
        }
        set{
			mEndPointPos = value;
		}
    }
    public Vector3 startPointPos
    {
        get
        {
            return mStartPointPos;
        }
        set{
			mStartPointPos = value;
		}
    }
    public virtual Vector3 Init(){
        // Looks for a direct child with this name and overwrites any inspector value, leaving null
        // if none is found.
        roadSafeRebornPoint = transform.FindChild("RoadSafeRebornPoint");
        // The end marker is checked first, so when both markers are missing only the end error is
        // logged. Either failure returns zero and leaves the cached positions unchanged.
        if(endPointTransform == null){
            Debug.LogError("Road End Point is missing!");
            return Vector3.zero;
        }
		if(startPointTransform == null){
            Debug.LogError("Road Start Point is missing!");
            return Vector3.zero;
        }
        // These positions are local, relative to the road's own parent, not world positions.
        mEndPointPos = endPointTransform.localPosition;
        mStartPointPos = startPointTransform.localPosition;
        return mEndPointPos;
    }
}

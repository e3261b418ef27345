/**
 * @Desc 走预设路径触发点
 */
using UnityEngine;

[ExecuteInEditMode]
public class GoPathTriggerPoint : RoadTriggerPointBase {
	public iTweenPath ipath;
    public float time = 2.5f;
    public Vector3 cameraDeltaPos = Vector3.zero;

    /// <summary>
    /// Builds the path from this object's direct children, in hierarchy order and at their world
    /// positions; with no children an empty array is passed.
    /// </summary>
    public override void TriggerPointEnter(Collider col){
        Vector3[] positions = new Vector3[transform.childCount];
        for(int i = 0; i < transform.childCount; ++i){
            positions[i] = transform.GetChild(i).position;
        }
        // Duration and camera offset come from the inspector, defaulting to 2.5 and no offset.
        PlayerController.Instance.GoPath(positions, time, cameraDeltaPos);
    }
}

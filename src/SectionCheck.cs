/**
 * @Desc 区块检测碰撞
 */

using UnityEngine;

public class SectionCheck : MonoBehaviour {



    /// <summary>
    /// Responds only to colliders tagged RoadStart or RoadEnd; the manager decides whether a hit
    /// collider belongs to the current section.
    /// </summary>
    private void OnTriggerEnter (Collider col) {

        if (col.CompareTag ("RoadStart")) {
            if (CreateSectionManage.Instance.IsSectionEnterCollider (col.transform)) {
                // Entering a section's start recycles the section behind it.
                CreateSectionManage.Instance.RecyclePreSection ();
            }

        } else if (col.CompareTag ("RoadEnd")) {
            //离开当前区块
            if (CreateSectionManage.Instance.IsSectionLeaveCollider (col.transform)) {
                // Reaching the current section's end creates the next one.
                CreateSectionManage.Instance.CreateNextSection ();
            }
        }
    }
    private void OnTriggerExit (Collider col) {
    }
}

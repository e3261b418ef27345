/**
 * @Desc 滑行触发点
 */

using UnityEngine;

public class SlideStartTriggerPoint : RoadTriggerPointBase {

	/// <summary>
	/// Starts sliding for any collider that enters, since the collider is not checked.
	/// </summary>
	public override void TriggerPointEnter(Collider col){
        PlayerController.Instance.StartSlide();
    }
}

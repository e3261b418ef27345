/**
 * @Desc 滑行结束触发点
 */

using UnityEngine;

public class SlideEndTriggerPoint : RoadTriggerPointBase {

	/// <summary>
	/// Ends sliding for any collider that enters, since the collider is not checked.
	/// </summary>
	public override void TriggerPointEnter(Collider col){
        PlayerController.Instance.StopSlide();
    }
}

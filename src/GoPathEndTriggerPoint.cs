/**
 * @Desc 走预设路径结束触发点
 */

using UnityEngine;

public class GoPathEndTriggerPoint : RoadTriggerPointBase {

	/// <summary>
	/// Calls PlayerController.StopGoPath for any collider that enters, because the collider is
	/// never checked.
	/// </summary>
	public override void TriggerPointEnter(Collider col){
        PlayerController.Instance.StopGoPath ();
    }
}

/**
 * @Desc 停留触发点 
 */

using UnityEngine;

public class StayTriggerPoint : RoadTriggerPointBase {

	/// <summary>
	/// Calls PlayerController.Stay for any entering collider, since the collider is not checked.
	/// </summary>
	public override void TriggerPointEnter(Collider col){
        PlayerController.Instance.Stay();
        
    }
}

/**
 * @Desc 急停触发点
 */

using UnityEngine;

public class StropTriggerPoint : RoadTriggerPointBase {

	public override void TriggerPointEnter(Collider col){
        // Skips the stop while the player is being respawned onto the road.
        if(PlayerController.Instance.isRebroningGoToRoad){
			return;
		}
        PlayerController.Instance.GoStrop();
    }
	
	public override void TriggerPointExit(Collider col){
        // Exit always calls StopStrop, even when the entry was skipped.
        PlayerController.Instance.StopStrop();
    }
}

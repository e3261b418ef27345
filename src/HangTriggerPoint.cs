/**
 * @Desc 悬挂触发点
 */

using UnityEngine;

public class HangTriggerPoint : RoadTriggerPointBase {
	public Vector3 hangJumpDelta;

	/// <summary>
	/// Passes the inspector offset to PlayerController.Hang; leaving the trigger calls HangExit, so
	/// the two calls come in pairs.
	/// </summary>
	public override void TriggerPointEnter(Collider col){
        PlayerController.Instance.Hang(hangJumpDelta);
    }
	
	public override void TriggerPointExit(Collider col){
        PlayerController.Instance.HangExit();
    }
}

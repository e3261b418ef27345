/**
 * @Desc 绳索触发点
 */

using UnityEngine;
using DG.Tweening;

public class SlingTriggerPoint : RoadTriggerPointBase {
    public Transform endPoint;

    /// <summary>
    /// Swings back and forth forever, three seconds each way, starting on every enable in place
    /// of the swing of an earlier enable.
    /// </summary>
    void OnEnable(){
        transform.DOKill();
        transform.DOLocalRotate(new Vector3(0,0,-180),3, RotateMode.Fast).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.Linear);
    }

	/// <summary>
	/// The swing ends when the player leaves this trigger.
	/// </summary>
	public override void TriggerPointEnter(Collider col){
        base.TriggerPointEnter(col);
        PlayerController.Instance.GoSling(endPoint);
    }

	public override void TriggerPointExit(Collider col){
        base.TriggerPointExit(col);
        PlayerController.Instance.StopSling();
    }
}

/**
 * @Desc 倾斜平台上升触发
 */

using DG.Tweening;
using UnityEngine;

public class PlatformRiseTriggerPoint : RoadTriggerPointBase {
    public Transform[] rotateRoads;

    /// <summary>
    /// Turns each road back to zero local rotation over one second, staggered so road i starts
    /// after i seconds; with three roads they start at 0, 1 and 2 s and all finish by 3 s.
    /// </summary>
    public override void TriggerPointEnter(Collider col){
        float delayTime = 1.0f;
        for(int i = 0; i < rotateRoads.Length; ++i){
            Transform road = rotateRoads[i];
            road.DOLocalRotate(Vector3.zero, 1.0f).SetDelay(i * delayTime);
        }
    }
}

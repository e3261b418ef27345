/**
 * @Desc 单块倾斜平台触发点
 */

using DG.Tweening;
using UnityEngine;

public class PlatformTriggerPoint : RoadTriggerPointBase {

    public override void TriggerPointEnter(Collider col){
        Debug.Log("Touch Platform");
        // The shake runs from 0.2 s to 0.5 s, and the drop begins at 0.5 s, just as it ends.
        transform.DOShakePosition(0.3f, new Vector3(0.2f, 0.2f, 0.1f), 10, 90, false).SetDelay(0.2f);
        // The target is measured from the local position at the moment of entry, so each new entry
        // queues a further 10-unit fall below wherever the platform is then.
        transform.DOLocalMove(transform.localPosition + new Vector3(0,-10,0), 0.8f, false).SetEase(Ease.InExpo).SetDelay(0.5f);
    }
}

/*
 * When entered, sets the global battle-space flag, plays a "trigger" clip if this object has an
 * Animation component, and shows a hit effect at this position.
 */
using UnityEngine;
public class ToBattleSpaceTriggerPoint : RoadTriggerPointBase
{
	public override void TriggerPointEnter(Collider col)
	{
		DataCenter.Instance.IsBattleSpace = true;
        Animation anim = transform.GetComponent<Animation>();
        if(anim != null)
        {
            anim.Play("trigger");
        }
        ItemEffect.Instance.PlayItemEffect(transform.position, "E_P_danchuang_0029");
	}
}

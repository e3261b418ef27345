/*
 * When entered, plays a sound, sends the player in a curve to a target point over useTime, plays
 * an optional spring animation and shows a hit effect at this trigger. targetPoint must be
 * assigned, because its position is read without a null check.
 */
using UnityEngine;
public class GoToTargetTriggerPoint : RoadTriggerPointBase
{
    public Transform targetPoint;
    public Animation springAnim;
    public ParticleSystem tanParticle;
    public float curveValue = 0.1f;
    public float useTime = 1.0f;

    public override void TriggerPointEnter(Collider col)
    {
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Dong);
        PlayerController.Instance.GoToTarget(targetPoint.position, curveValue, useTime);
        if (springAnim != null)
        {
            springAnim.Play();
        }
        ItemEffect.Instance.PlayItemEffect(transform.position, "E_P_danchuang_0029");
    }
}

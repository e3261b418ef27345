/*
 * GetItem runs the base handling, plays a sound, enlarges the player for this id's configured
 * duration and counts the pickup.
 */
using UnityEngine;

public class BiggerProp : PropsBase {

    public override void GetItem()
    {
        base.GetItem();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Coin2);
        float duration = PropData.Instance.GetTime(id);

        PlayerController.Instance.Bigger(duration);
        GameData.Instance.curBiggerNum++;
    }
}

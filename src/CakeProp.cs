/*
 * GetItem runs the base handling, plays a sound and shows the default pickup effect at the prop.
 */
using UnityEngine;

public class CakeProp : PropsBase {

    public override void GetItem()
    {
        base.GetItem();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Coin3);
        ItemEffect.Instance.PlayItemEffect(transform.position);
    }
}

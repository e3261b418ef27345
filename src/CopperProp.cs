/*
 * GetItem runs the base handling, plays a sound and spawns its own particle effect at the prop.
 */
using UnityEngine;

public class CopperProp : PropsBase {

    public override void GetItem()
    {
        base.GetItem();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Coin);
        ItemEffect.Instance.PlayItemEffect(transform.position, "E_P_tobi_0017");
    }
}

/*
 * GetItem runs the base handling, plays a sound and shows its own effect. BadgeProp spawns these
 * from the pool.
 */
using UnityEngine;

public class SliverProp : PropsBase {

    public override void GetItem()
    {
        base.GetItem();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Coin);
        ItemEffect.Instance.PlayItemEffect(transform.position, "E_P_yinbi_0016");

        
    }
}

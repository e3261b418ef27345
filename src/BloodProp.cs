/*
 * GetItem runs the base handling, plays a sound and this prop's effect, then applies this id's
 * configured score, HP, MP and gold through DataCalculate.
 */
using UnityEngine;

public class BloodProp : PropsBase {

    public override void GetItem()
    {
        base.GetItem();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Coin);
        ItemEffect.Instance.PlayItemEffect(transform.position, "E_P_xieping_0010");
        MonoSingleton<DataCalculate>.Instance.AddValueByPropID(id);
        
    }
}

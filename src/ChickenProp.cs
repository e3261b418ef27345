/*
 * GetItem works like the blood prop but uses its own effect prefab: sound, effect at the prop,
 * then DataCalculate applies this id's values.
 */
using UnityEngine;

public class ChickenProp : PropsBase {

    public override void GetItem()
    {
        base.GetItem();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Coin);
        ItemEffect.Instance.PlayItemEffect(transform.position, "E_P_nengliangqiu_0011");
        MonoSingleton<DataCalculate>.Instance.AddValueByPropID(id);
    }
}

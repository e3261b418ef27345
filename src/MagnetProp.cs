/*
 * GetItem runs the base handling, plays a sound, starts the player's magnet for this id's
 * configured duration, shows the default effect and counts it.
 */
using UnityEngine;

public class MagnetProp : PropsBase {

    public override void GetItem()
    {
        base.GetItem();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Coin2);
        float duration = PropData.Instance.GetTime(id);

        PlayerController.Instance.Magnet(duration);
        ItemEffect.Instance.PlayItemEffect(gameObject.transform.position);
        DataCenter.Instance.GameData.curMagnetNum++;

    }
}

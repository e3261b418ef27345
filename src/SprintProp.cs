/*
 * GetItem runs the base handling, plays a sound, starts a sprint, counts it and shows the default
 * effect.
 */
using UnityEngine;


//疾行食物
public class SprintProp : PropsBase {

    public override void GetItem()
    {
        base.GetItem();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Coin2);
        // The configured duration is only logged; the sprint's speed and length come from
        // GameData's dash settings.
        float duration = PropData.Instance.GetTime(id);
        Debug.Log("SprintProp=" + duration);

        PlayerController.Instance.Sprint(DataCenter.Instance.GameData.dashRunSpeedMulti, DataCenter.Instance.GameData.dashTime);
        DataCenter.Instance.GameData.curSprintNum++;
        ItemEffect.Instance.PlayItemEffect(gameObject.transform.position);

    }

}

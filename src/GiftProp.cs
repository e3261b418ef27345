/*
 * GetItem runs the base handling, shows the default effect and has GiftManager check for a gift
 * push.
 */
using UnityEngine;

public class GiftProp : PropsBase {

    public override void GetItem()
    {
        base.GetItem();
        ItemEffect.Instance.PlayItemEffect(gameObject.transform.position);
        SingletonNoMono<GiftManager>.Instance.CheckGiftPush();
    }
}

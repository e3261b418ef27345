/*
 * Runs a free-gift popup with the same slide-in and slide-out as the purchase panel. The buy
 * button grants reward 18 through GiftManager with no purchase order. When the 0.3 second
 * slide-out ends, HideCall hides the panel through UIManager_old and then checks for a gift push
 * in any scene. Registration with PurchaseManager in Init is paired with unregistration in Hide,
 * and the callbacks only log.
 */
using UnityEngine;
using DG.Tweening;

public class FreeGiftPanel : UIBoxBase, IPurchase
{
    Vector3 v3ShowPos = Vector3.zero, v3HidePos = new Vector3(0, 480, 0);

    public override void Init()
    {
        base.Init();
        transform.localPosition = v3HidePos;
        PurchaseManager.Instance.RegisterNotify(this);
        Show();
    }

    public override void Hide()
    {
        base.Hide();
        PurchaseManager.Instance.UnRegisterNotify(this);
    }

    protected override void OnButtonDown(GameObject go)
    {
        base.OnButtonDown(go);
        if (go.name == "Buy_Btn")
        {
            AudioManager.Instance.PlayAudio(EnumDataDef.AUDIO.Button3);
            //免费奖励接口
			GiftManager.Instance.GetGiftReward(18);
			HideSelf();
        }
        else if (go.name == "Close_Btn")
        {
            AudioManager.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
            HideSelf();
        }
    }

    public override void Show()
    {
        DG.Tweening.DOTween.Kill("FreeGiftTran");
        // Slides in on unscaled time, as ChongGuanPanel does, under its own id "FreeGiftTran".
        transform.DOLocalMove(v3ShowPos, 0.3f).SetEase(Ease.OutBack).SetUpdate(true).SetUpdate(true).SetId("FreeGiftTran");
    }

    void HideSelf()
    {
        // This kill also stops a slide-in that is still running, so the hide tween owns the
        // position.
        DG.Tweening.DOTween.Kill("FreeGiftTran");
        transform.DOLocalMove(v3HidePos, 0.3f).SetEase(Ease.OutBack).SetUpdate(true).SetUpdate(true).SetId("FreeGiftTran").OnComplete(HideCall); ;
    }

    void HideCall()
    {
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.FreeGiftPanel);
        // The gift push check waits until the panel is already hidden.
        SingletonNoMono<GiftManager>.Instance.CheckGiftPush();
    }

    #region IPurchase
    public void onPurchaseSuccessed(int type)
    {
        Debug.Log("Successed");
    }
    public void onPurchaseFailed()
    {
        Debug.Log("Failed");
    }
    #endregion
}

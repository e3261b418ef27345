/*
 * Runs a purchase popup that slides down from 480 units above into place, sets its images and
 * price text in Init, and registers with PurchaseManager for purchase results. The buy button
 * places order 12 and the close button only closes; both play a sound and slide the panel back up.
 * When that slide ends, HideCall asks UIManager_old to hide the panel, and Hide unregisters it
 * from PurchaseManager. The purchase callbacks only log.
 */
using UnityEngine;
using DG.Tweening;

public class ChongGuanPanel : UIBoxBase , IPurchase {


    Vector3 v3ShowPos = Vector3.zero, v3HidePos = new Vector3(0, 480, 0);

    public override void Init()
    {
        base.Init();
        // The image shows only when the SystemCaller value cast to int is exactly 1.
        ImgDic["ChougGuan_Img"].gameObject.SetActive((int)SingletonNoMono<SystemCaller>.Instance.ShowTip_Function() == 1);
        bool sel = (int)SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 1;
        // Exactly one of goumai_Img and linqu_Img is active, depending on sel.
        ImgDic["goumai_Img"].gameObject.SetActive(sel);
        ImgDic["linqu_Img"].gameObject.SetActive(!sel);
        TxtDic["ChougGuan_Txt"].text = ShopSystemData.Instance.GetPriceLanguage(10).ToString();

        // Starting at the hidden offset lets Show slide the panel down to the origin.
        transform.localPosition = v3HidePos;
        Show();
        PurchaseManager.Instance.RegisterNotify(this);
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
            //支付接口并隐藏此UI
            PurchaseManager.Instance.OrderItem(12);
			// The panel closes right after the order is placed. The result arrives later through
			// the IPurchase callbacks.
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
        // Killing by id stops a running slide before a new one starts. A killed hide tween does
        // not reach its OnComplete.
        DG.Tweening.DOTween.Kill("ChongGuanTran");
        // SetUpdate(true) runs the tween on unscaled time, so it still plays when Time.timeScale
        // is 0.
        transform.DOLocalMove(v3ShowPos, 0.3f).SetEase(Ease.OutBack).SetUpdate(true).SetId("ChongGuanTran");
    }

    void HideSelf()
    {
        DG.Tweening.DOTween.Kill("ChongGuanTran");
        transform.DOLocalMove(v3HidePos, 0.3f).SetEase(Ease.OutBack).SetUpdate(true).SetId("ChongGuanTran").OnComplete(HideCall);
        // The gift push check runs only in the GameScreen scene, and at once rather than after the
        // slide.
        if (Application.loadedLevelName == "GameScreen")
        {
            SingletonNoMono<GiftManager>.Instance.CheckGiftPush();
        }
    }

    void HideCall()
    {
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.ChongGuanPanel);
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

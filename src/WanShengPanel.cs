/*
 * Drives a popup panel that slides in from above when initialized and slides back out before
 * closing. Init sets the decoration and buy/claim images from SystemCaller flags, fills the price
 * text, starts the show tween and registers with PurchaseManager; Hide unregisters. Both buttons
 * play a sound and call HideSelf, which hides the UI only after the tween completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WanShengPanel : UIBoxBase,IPurchase
{
    Vector3 v3ShowPos = Vector3.zero;
    Vector3 v3HidePos = new Vector3(0, 480f, 0);

    public override void Init()
    {
        base.Init();
        ImgDic["Wansheng_Img"].gameObject.SetActive(SingletonNoMono<SystemCaller>.Instance.ShowTip_Function() == 1);//显示装饰
        bool isBuy = SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 1;//能否购买
        ImgDic["goumai_Img"].gameObject.SetActive(isBuy);
        ImgDic["linqu_Img"].gameObject.SetActive(!isBuy);
        TxtDic["Wansheng_Txt"].text = ShopSystemData.Instance.GetPriceLanguage(9).ToString();

        // Starting at the hidden offset makes Show animate from 480 units above down to the
        // origin.
        transform.localPosition = v3HidePos;
        Show();

        MonoSingleton<PurchaseManager>.Instance.RegisterNotify(this);
    }

    public override void Hide()
    {
        base.Hide();
        MonoSingleton<PurchaseManager>.Instance.UnRegisterNotify(this);
    }

    protected override void OnButtonDown(GameObject go)
    {
        base.OnButtonDown(go);
        if ("Buy_Btn" == go.name)
        {
            SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button3);
            MonoSingleton<PurchaseManager>.Instance.OrderItem(11);
            HideSelf();
        }
        else if ("Close_Btn" == go.name)
        {
            SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
            HideSelf();
        }
    }

    public override void Show()
    {
        // Killing by the shared id keeps a show and a hide tween from running at once.
        DOTween.Kill("WanShengTran");
        // SetUpdate(true) lets the tween ignore Time.timeScale, so it still plays while the game
        // is paused.
        transform.DOLocalMove(v3ShowPos, 0.3f).SetEase(Ease.InOutElastic).SetUpdate(true).SetId("WanShengTran");
    }

    void HideSelf()
    {
        DOTween.Kill("WanShengTran");
        transform.DOLocalMove(v3HidePos, 0.3f).SetEase(Ease.InOutElastic).SetUpdate(true).SetId("WanShengTran").OnComplete(HideCall);
    }

    void HideCall()
    {
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.WanShengPanel);
        if (Application.loadedLevelName != "GameScreen") return;
        SingletonNoMono<GiftManager>.Instance.CheckGiftPush();      //推送Gift, 放在UI关闭之后 
    }

    public void onPurchaseSuccessed(int type)
    {
        Debug.Log("Successed");
    }

    public void onPurchaseFailed()
    {
        Debug.Log("Failed");
    }
}

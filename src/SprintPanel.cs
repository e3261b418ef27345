/*
 * Slides a purchase panel down into view with an elastic tween and back up on close, pausing the
 * game while it is shown in the game scene. Init places the panel off-screen and starts the
 * slide-in. It then toggles the tip and buy-or-claim images from SystemCaller results and
 * registers for purchase callbacks. Hide unregisters those callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using EnumDataDef;







/// <summary>
/// 钻石冲刺
/// </summary>
public class SprintPanel : UIBoxBase,IPurchase
{
    private Vector3 v3ShowPos = Vector3.zero;
    /// <summary>
    /// The start position is 480 units above the resting point, so the slide-in comes from the top.
    /// </summary>
    private Vector3 v3HidePos = new Vector3(0f, 480f, 0f);

    /// <summary>
    /// 入口
    /// </summary>
    public override void Init()
    {
        base.Init();
        transform.localPosition = v3HidePos;
        Show();

        //看看tip要不要出现 
        ImgDic["Info_Img"].gameObject.SetActive(1 == SingletonNoMono<SystemCaller>.Instance.ShowTip_Function());
        
        // A Buy_Function result of 1 shows the buy image, and any other value shows the claim
        // image.
        bool b = SingletonNoMono<SystemCaller>.Instance.Buy_Function() == 1;
        ImgDic["goumai_Img"].gameObject.SetActive(b);
        ImgDic["linqu_Img"].gameObject.SetActive(!b);






        MonoSingleton<PurchaseManager>.Instance.RegisterNotify(this);
    }

   


    public override void Hide()
    {
        base.Hide();

        MonoSingleton<PurchaseManager>.Instance.UnRegisterNotify(this);
    }

    public override void Show()
    {
        base.Show();

        // Any running tween with this id is killed without completing, so its OnComplete does not
        // fire and moves never stack.
        DOTween.Kill("ZuanShiTran", false);
        transform.DOLocalMove(v3ShowPos, .3f).SetEase(Ease.InOutElastic).SetId("ZuanShiTran").OnComplete(ShowCall);
    }
    /// <summary>
    /// 显示执行Call
    /// </summary>
    private void ShowCall()
    {
        if (Application.loadedLevelName == "GameScreen")
        {
            //暂停
            GameController.instance.GamePause();
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    private void HideSelf()
    {
        DOTween.Kill("ZuanShiTran", false);
        transform.DOLocalMove(v3HidePos, .3f).SetEase(Ease.InOutElastic).SetId("ZuanShiTran").OnComplete(HideCall);
        //隐藏游戏暂停状态
        if (Application.loadedLevelName == "GameScreen")
        {
            // The game resumes at the start of the slide-out, while the pause waits until the
            // slide-in ends.
            GameController.instance.GameCotinue();
        }
    }
    private void HideCall()
    {
        SingletonNoMono<UIManager_old>.Instance.HideUI(UI_NAME.SprintPanel);
    }





    protected override void OnButtonDown(GameObject go)
    {
        base.OnButtonDown(go);
        //购买
        if ("Buy_Btn" == go.name)
        {
            SingletonNoMono<AudioManager>.Instance.PlayAudio(AUDIO.Button3);

            // The order is placed and the panel closes at once; the result only reaches the
            // logging callbacks below.
            MonoSingleton<PurchaseManager>.Instance.OrderItem(13);

            HideSelf();
        }
        if ("Close_Btn" == go.name)
        {
            SingletonNoMono<AudioManager>.Instance.PlayAudio(AUDIO.Button);
            HideSelf();
        }



    }

    #region 购买系统回执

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

/*
 * Slide-in panel for a first-purchase offer. It starts 480 units above its resting position and
 * tweens down on Show. Close and buy both tween it back up, and only when that upward tween
 * finishes does it ask the UI manager to hide it.
 */
using UnityEngine;
using DG.Tweening;

public class FirstBuyControllor : UIBoxBase {

    Vector3 v3ShowPos = Vector3.zero;
    Vector3 v3HidePos = new Vector3(0, 480, 0);

    float fAniPlayTime = 0.3f;

    public override void Init()
    {
        base.Init();

        transform.localPosition = v3HidePos;

        Show();
    }

    public override void Show()
    {
        // Show and hide tag their tweens with the same id. Killing that id first stops a
        // half-finished move in the other direction from fighting the new one.
        DG.Tweening.DOTween.Kill("FirstBuyTran");
        transform.DOLocalMove(v3ShowPos, fAniPlayTime)
            .SetEase(Ease.InOutElastic)
            .SetId("FirstBuyTran");
    }

    private void HideSelf()
    {
        DG.Tweening.DOTween.Kill("FirstBuyTran");
        transform.DOLocalMove(v3HidePos, fAniPlayTime)
            .SetEase(Ease.InOutElastic)
            .SetId("FirstBuyTran")
            .OnComplete(() => {
                HideCall();
            });
    }

    public override void Back()
    {
        base.Back();
    }

    private void HideCall()
    {
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.FirstBuy);
    }

    protected override void OnButtonDown(GameObject go)
    {
        if (go.name == "Close_Btn")
        {
            HideSelf();
        }
        else if (go.name == "Buy_Btn")
        {
            //付费
            Debug.Log("<color=yellow>" + go.name + " 功能未实现</color>");
            HideSelf();
        }
    }
}

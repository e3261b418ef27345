using UnityEngine;

/// <summary>
/// The credit of a perfect or great kill (DamageData.Credit) in Credit_Txt, with Perfect_Img or
/// Great_Img after GameData.AttackDamageType; it hides itself a second later.
/// </summary>
public class DamageUIPanel : UIBoxBase
{
    private const float SHOW_TIME = 1f;

    public override void SetStateData(object data)
    {
        base.SetStateData(data);
        DamageData damageData = data as DamageData;
        if (null == damageData)
        {
            return;
        }
        bool isPerfect = GameData.Instance.AttackDamageType == EnumDataDef.AttackDamageType.PerfectAttack;
        TxtDic["Credit_Txt"].text = "+" + damageData.Credit;
        ImgDic["Perfect_Img"].gameObject.SetActive(isPerfect);
        ImgDic["Great_Img"].gameObject.SetActive(!isPerfect);
        CancelInvoke("HideSelf");
        Invoke("HideSelf", SHOW_TIME);
    }

    private void HideSelf()
    {
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.DamageUIPanel);
    }
}

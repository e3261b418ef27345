using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game HUD's battle-space part (UIGamePanel's BattleSpaceUIGo): while shown, BattleCredit_Txt
/// follows the battle credit of the run.
/// </summary>
public class BattleSpaceUIPanel : UIBoxBase
{
    private Text mCreditTxt;

    public override void Init()
    {
        base.Init();
        mCreditTxt = TxtDic["BattleCredit_Txt"];
        ShowCredit();
    }

    protected override void ShowAnimation()
    {
    }

    protected override void HideAnimation()
    {
    }

    void LateUpdate()
    {
        ShowCredit();
    }

    private void ShowCredit()
    {
        if (null != mCreditTxt)
        {
            mCreditTxt.text = "战斗积分：" + GameData.Instance.battleSpaceCredit;
        }
    }
}

/*
 * Quit confirmation panel that freezes game time while it is open. After a button animation,
 * Sure_Btn quits the application and No_Btn hides the panel.
 */
using UnityEngine;

public class QuitGameUIPanel : UIBoxBase {
    //退出游戏面板弹出后暂停游戏
    public override void Init() {
        base.Init();
        Time.timeScale = 0;
    }

    public override void Hide() {
        base.Hide();
    }

    protected override void OnButtonDown(GameObject go) {
        base.OnButtonDown(go);

        if (go.name == "Sure_Btn") {
            //动画播放
            PanelAnimationUtil.PlayShowAnimation(ButtonDic[go.name].transform, ButtonDic[go.name].transform.name);

            // Both branches restore timeScale to 1 so the pause set in Init does not outlast the
            // panel.
            Time.timeScale = 1;
            Application.Quit();
        }
        else if (go.name == "No_Btn") {
            //动画播放
            PanelAnimationUtil.PlayShowAnimation(ButtonDic[go.name].transform, ButtonDic[go.name].transform.name);

            Time.timeScale = 1;
            SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.QuitGameUIPanel);
        }
    }
}

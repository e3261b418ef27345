/*
 * Shows the player's head info (level text, name, portrait) from DataCenter's PlayerData. Init
 * fills it and watches PlayeData bindings so OnUpdateHeadInfo refills it; Hide stops watching.
 */
using UnityEngine;

public class CharaHeadUIPanel : UIBoxBase {
    public override void Init() {
        base.Init();

        CharUI_Init();
        SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.PlayeData, OnUpdateHeadInfo);
    }

    public override void Hide() {
        base.Hide();
        SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, OnUpdateHeadInfo);
    }

    protected override void ShowAnimation() { 
    }

    protected override void HideAnimation() {
    }

    protected override void OnButtonDown(GameObject go) {
    }

    private void OnUpdateHeadInfo(object param) {
        // Only PlayerData payloads trigger a refresh.
        if (param is PlayerData) {
            CharUI_Init();
        }
    }

    public void CharUI_Init() {
        PlayerData data = DataCenter.Instance.PlayerData;

        // Level becomes one more than the highest step i whose cumulative exp is within Exp. If
        // steps 1 and 2 fit but 3 does not, level is 3; if step 1 does not fit, the stored level
        // stays.
        int level = data.Level;
        //计算主控角色经验等级
        for (int i = 1; ; i++) {
            if (PlayerExpData.Instance.GetCumulativeExp(i) <= DataCenter.Instance.PlayerData.Exp) {
                level = i + 1;
            }
            else {
                break;
            }
        }
        data.Level = level;
        // Clamped to the exp table's row count.
        if (data.Level > PlayerExpData.Instance.GetDataRow()) {
            data.Level = PlayerExpData.Instance.GetDataRow();
        }

        //等级文字
        TxtDic["Empiric_Txt"].text = "Lv. " + data.RoleLVInfo[data.SelecCorrect] % 100;

        //姓名
        int selectIndex = data.SelecCorrect;
        TxtDic["Name_Txt"].text = RoleNumberData.Instance.GetName(selectIndex);

        //角色图标
        ImgDic["HeadPortrait_Img"].overrideSprite = GetSpriteByID(510 + selectIndex);
    }
}

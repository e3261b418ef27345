/*
 * Main menu panel that routes clicks from four assigned buttons. The two game-mode buttons both
 * load GameScene, and the other two open the FirstBuy or SkillUpgrade panels through the UI
 * manager. Init must run before any click is handled, because Init is where OnButtonClick gets
 * registered on each button.
 */
using UnityEngine;

public class MainInterfaceControllor : UIBoxBase
{
    public GameObject goClassicGameButton;
    public GameObject goLevelGameButton;
    public GameObject goFirstBuyButton;
    public GameObject goSkillUgradeButton;

    public override void Init()
    {
        base.transform.localPosition = Vector3.zero;
        EventTriggerListener.Get(goClassicGameButton).onClick = OnButtonClick;
        EventTriggerListener.Get(goLevelGameButton).onClick = OnButtonClick;
        EventTriggerListener.Get(goFirstBuyButton).onClick = OnButtonClick;
        EventTriggerListener.Get(goSkillUgradeButton).onClick = OnButtonClick;
    }

    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        // Hiding is passed to the UI manager under the MainInterface name instead of calling
        // base.Hide.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.MainInterface);
    }
    public override void Back()
    {
        base.Back();
    }
    public void OnButtonClick(GameObject go)
    {
        // Buttons are matched by reference against the assigned fields, so a click from any other
        // object falls through and does nothing.
        if (go == goClassicGameButton)
        {
            Application.LoadLevel("GameScene");
            return;
        }
        if (go == goLevelGameButton)
        {
            Application.LoadLevel("GameScene");
            return;
        }
        if (go == goFirstBuyButton)
        {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.FirstBuy);
            return;
        }
        if (go == goSkillUgradeButton)
        {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.SkillUpgrade);
            return;
        }
    }
}

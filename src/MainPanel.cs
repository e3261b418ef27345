using UnityEngine;

/// <summary>
/// Main menu. Like SelectPanel, it routes each _Btn child by name: LevelMode_Btn to the level map,
/// Classic_Btn to a classic run once the tutorial is done, and LuckDraw_Btn, System_Btn, Character_Btn, Shop_Btn,
/// FirstBuy_Btn, SkillUpgrade_Btn and Exchange_Btn to their panels.
/// </summary>
public class MainPanel : UIBoxBase
{
    protected override void OnButtonDown(GameObject go)
    {
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
        if (go.name.Equals("LevelMode_Btn"))
        {
            MonoSingleton<GameSceneManager>.Instance.LoadScene("SelectScreen");
        }
        else if (go.name.Equals("Classic_Btn") && MonoSingleton<TutorialManager>.Instance.pFinish)
        {
            DataCenter.Instance.PlayerData.curGameMode = EnumDataDef.GameMode.Classic;
            MonoSingleton<GameSceneManager>.Instance.LoadScene("GameScreen");
        }
        else if (go.name.Equals("LuckDraw_Btn"))
        {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.LuckDrawPanel);
        }
        else if (go.name.Equals("System_Btn"))
        {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.SystemPanel);
        }
        else if (go.name.Equals("Character_Btn"))
        {
            // The model shows at ShowModelPoint, as Resurrection places it, in its showing pose.
            Transform point = transform.Find("ShowModelPoint");
            PositionData pos = new PositionData();
            pos.Position = (null != point) ? point.position : transform.position;
            pos.modeState = "IsShow";
            pos.depth = false;
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.ShowCharacterPanel, null, pos);
        }
        else if (go.name.Equals("Shop_Btn"))
        {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.ShopPanel);
        }
        else if (go.name.Equals("FirstBuy_Btn"))
        {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.FirstBuy);
        }
        else if (go.name.Equals("SkillUpgrade_Btn"))
        {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.SkillUpgrade);
        }
        else if (go.name.Equals("Exchange_Btn"))
        {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.ExchangeUIPanel);
        }
    }
}

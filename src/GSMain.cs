/*
 * Main-menu state: entering starts an async load of MainScreen, and when the scene arrives it
 * completes the scene change, shows the background, main, common and character-head panels and
 * hides the shop panel. On the way out it deletes those same five panels rather than hiding them.
 */
using UnityEngine;

public class GSMain : GameState
{
    private const string SCENE_NAME = "MainScreen";

    public GSMain()
    {
        mGameState = EGameState.GSMain;
    }

    public override void JumpGS()
    {
        base.JumpGS();
        MonoSingleton<GameSceneManager>.Instance.LoadAsyncScene(SCENE_NAME);
    }

    protected override void OnGameStateWasLoaded(int levelId)
    {
        base.OnGameStateWasLoaded(levelId);
        // The scene change is completed before any panel is shown.
        MonoSingleton<GameSceneManager>.Instance.FinishChangeScene();
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.MainSceneBGPanel, null, null);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.MainPanel, null, null);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.CommonPanel, null, null);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.CharaHeadUI, null, null);
        // ShopPanel is hidden rather than shown, which keeps it out of view on arrival; it is
        // still among the panels deleted on unload.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.ShopPanel);
    }

    protected override void OnSystemLevelGoingUnload()
    {
        base.OnSystemLevelGoingUnload();
        SingletonNoMono<UIManager_old>.Instance.DeleteUI(EnumDataDef.UI_NAME.MainSceneBGPanel);
        SingletonNoMono<UIManager_old>.Instance.DeleteUI(EnumDataDef.UI_NAME.MainPanel);
        SingletonNoMono<UIManager_old>.Instance.DeleteUI(EnumDataDef.UI_NAME.CommonPanel);
        SingletonNoMono<UIManager_old>.Instance.DeleteUI(EnumDataDef.UI_NAME.CharaHeadUI);
        SingletonNoMono<UIManager_old>.Instance.DeleteUI(EnumDataDef.UI_NAME.ShopPanel);
    }
}

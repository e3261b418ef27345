/*
 * Level-select state: entering starts an async load of SelectScreen; once loaded it completes the
 * scene change, shows the select and second common panels and starts the SelectLevel tutorial
 * step. Leaving hides, without deleting, a wider set of panels, including ones this state never
 * shows such as CommonPanel, PausePanel, VictoryPanel, GamePanel and PropPanel.
 */
using UnityEngine;

public class GSSelect : GameState
{
    private const string SCENE_NAME = "SelectScreen";

    public GSSelect()
    {
        mGameState = EGameState.GSSelect;
    }

    public override void JumpGS()
    {
        base.JumpGS();
        MonoSingleton<GameSceneManager>.Instance.LoadAsyncScene(SCENE_NAME);
    }

    protected override void OnGameStateWasLoaded(int levelId)
    {
        base.OnGameStateWasLoaded(levelId);
        // As in GSMain, FinishChangeScene runs before the panels and the tutorial are started.
        MonoSingleton<GameSceneManager>.Instance.FinishChangeScene();
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.SelectPanel, null, null);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.Common2Panel, null, null);
        //新手引导代码
        MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.SelectLevel);
    }

    protected override void OnSystemLevelGoingUnload()
    {
        base.OnSystemLevelGoingUnload();
        // Panels are hidden here, whereas GSMain deletes its panels on unload.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.SelectPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.CommonPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.Common2Panel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.PausePanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.VictoryPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.GamePanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.PropPanel);
    }
}

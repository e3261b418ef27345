/*
 * Level-select scene state. Enter shows the select and Common2 panels, then moves the tutorial to
 * its SelectLevel step. Exit hides those panels plus any common, pause, victory, game or prop
 * panel.
 */
using UnityEngine;

public class SelectLevelScene : AbsGameScene
{
    public SelectLevelScene()
        : base("SelectScreen", EnumDataDef.SCENE_TYPE.SelectScreen)
    {

    }
    public override void Enter()
    {
        base.Enter();
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.SelectPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.Common2Panel);

        // Called after the panels are shown, so the tutorial step starts with the select screen
        // visible.
        MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.SelectLevel);
    }

    public override void Execute()
    {
        base.Execute();
    }

    public override void Exit()
    {
        base.Exit();
        // Hides the full set of menu and play panels, including CommonPanel from the main menu,
        // whether or not each one is open.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.SelectPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.CommonPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.Common2Panel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.PausePanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.VictoryPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.GamePanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.PropPanel);
    }
}

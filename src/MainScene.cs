/*
 * Main-menu scene state. On Enter it shows the background, main, common and character-head panels,
 * forces the shop panel hidden, and then asks the tutorial manager to check for a tutorial. Exit
 * hides those panels plus Common2Panel and ShowCharacterPanel.
 */
using UnityEngine;

public class MainScene : AbsGameScene
{
    public MainScene()
        : base("MainScreen", EnumDataDef.SCENE_TYPE.MainScreen) 
    {

    }

    public override void Enter()
    {
        base.Enter();
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.MainSceneBGPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.MainPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.CommonPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.CharaHeadUI);
        // Hidden on entry so the shop never starts open when this scene is entered again.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.ShopPanel);

         // Runs last, after the menu panels are already shown.
         MonoSingleton<TutorialManager>.Instance.CheckTutorial();
    }

    public override void Execute()
    {
        base.Execute();
    }

    public override void Exit()
    {
        base.Exit();
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.MainSceneBGPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.MainPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.CommonPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.Common2Panel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.CharaHeadUI);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.ShowCharacterPanel);
    }
}

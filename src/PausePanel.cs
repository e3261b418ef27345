/*
 * Pause menu. Opening it pauses the game. Each button press plays a click, hides the panel, then
 * continues, restarts or leaves the game according to the pressed object's name.
 */
using UnityEngine;

public class PausePanel : UIBoxBase
{

    public override void Init()
    {
        base.Init();
        GameController.instance.GamePause();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void Back()
    {
        base.Back();
    }

    void Awake()
    {
    }

    protected override void ShowAnimation()
    {
    }

    protected override void HideAnimation()
    {
    }

    protected override void OnButtonDown(GameObject go)
    {
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
        // The panel is hidden before the branch runs, for every button, including names that match
        // none of the three.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.PausePanel);
        if (go.name == "Continue_Btn")
        {
            OnBtnGameDownContinue(go);
        }
        else if (go.name == "Restart_Btn")
        {
            OnRestartGame(go);
        }
        else if (go.name == "BackToHall_Btn")
        {
            OnBackToHall(go);
        }
    }

    void OnBtnGameDownContinue(GameObject go)
    {
        // Continuing does not unpause here; it hands control to the game panel's number flash.
        UIGamePanel.instance.StartNumFlash();
    }

    void OnRestartGame(GameObject go)
    {

        // 消耗体力
        if (DataCenter.Instance.PlayerData.PhysicalNum > 0)
        {
            // A restart costs one stamina point while any is left. At zero the restart still
            // happens and the count does not go negative.
            DataCenter.Instance.PlayerData.PhysicalNum--;
        }

        GameController.instance.GameReset();
        MonoSingleton<GameSceneManager>.Instance.LoadScene("GameScreen");
    }

    void OnBackToHall(GameObject go)
    {
        // The game is reset before either scene load, whatever the mode.
        GameController.instance.GameReset();

        // Classic mode returns to the main screen; every other mode returns to the level map.
        if (DataCenter.Instance.PlayerData.curGameMode == EnumDataDef.GameMode.Classic)
        {
            MonoSingleton<GameSceneManager>.Instance.LoadScene("MainScreen");
        }
        else
        {
            MonoSingleton<GameSceneManager>.Instance.LoadScene("SelectScreen");
        }

        // The menu sound is requested after the scene load has been started.
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.PrimaryMenu);
    }
}

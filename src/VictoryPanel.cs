using UnityEngine;

/// <summary>
/// Shown when a run is won: Score_Txt and Gold_Txt show the run's score and gold, Star1_Img to
/// Star3_Img the stars the level holds (level mode only). Continue_Btn leads back to the level map,
/// or to the main screen after a classic run.
/// </summary>
public class VictoryPanel : UIBoxBase
{
    public override void Init()
    {
        base.Init();
        PlayerData playerData = DataCenter.Instance.PlayerData;
        TxtDic["Score_Txt"].text = GameData.Instance.curCredit.ToString();
        TxtDic["Gold_Txt"].text = GameData.Instance.curCoinValue.ToString();
        bool isLevelMode = playerData.curGameMode != EnumDataDef.GameMode.Classic;
        int stars = (isLevelMode && playerData.PassInfo.ContainsKey(playerData.curGameLevel)) ? playerData.PassInfo[playerData.curGameLevel] : 0;
        for (int i = 1; i <= 3; i++)
        {
            ImgDic["Star" + i + "_Img"].gameObject.SetActive(i <= stars);
        }
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Success);
    }

    protected override void OnButtonDown(GameObject go)
    {
        if (go.name != "Continue_Btn")
        {
            return;
        }
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.VictoryPanel);
        GameController.instance.GameReset();
        if (DataCenter.Instance.PlayerData.curGameMode == EnumDataDef.GameMode.Classic)
        {
            MonoSingleton<GameSceneManager>.Instance.LoadScene("MainScreen");
        }
        else
        {
            MonoSingleton<GameSceneManager>.Instance.LoadScene("SelectScreen");
        }
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.PrimaryMenu);
    }
}

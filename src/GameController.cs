using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One run in GameScreen. It sets the run's values (GameData from the role and GlobalData), brings the
/// player in (its model from CharacterPool, then Born) and starts it running; pauses, resumes, brings back
/// and resets the run for the panels; and ends a level as a win, keeping its stars, the next unlock, the
/// gold and the materials in the saved profile.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController instance;

    //出生动画时间，之后开始跑
    private float bornTime = 1.5f;

    void Awake()
    {
        instance = this;
        Time.timeScale = 1f;
        GameData gameData = DataCenter.Instance.GameData;
        gameData.Reset();
        GlobalData globalData = new GlobalData();
        gameData.origRunSpeed = globalData.OrigRunSpeed;
        gameData.curRunSpeed = globalData.OrigRunSpeed;
        gameData.tempRunSpeed = globalData.OrigRunSpeed;
        // Nothing moves until the player has been born.
        gameData.IsPause = true;
        if (DataCenter.Instance.IsBattleSpace)
        {
            DataCenter.Instance.IsBattleSpace = false;
        }
    }

    void Start()
    {
        StartCoroutine(BeginRun());
    }

    //离开本局时保存存档（死亡后回主界面也要留下最高分）
    void OnDestroy()
    {
        DataCenter.Instance.PlayerData.SaveConfigData();
    }

    IEnumerator BeginRun()
    {
        // The pools are made in the PoolsManagers' Start, so the player's model is taken one frame later.
        yield return null;
        GlobalData globalData = new GlobalData();
        PlayerController player = PlayerController.Instance;
        player.jumpValue = globalData.FirstJumpValue;
        player.twiceJumpValue = globalData.SecondJumpValue;
        player.Init();
        player.Born();
        yield return new WaitForSeconds(bornTime);
        // A panel that paused the game meanwhile lets it run only when it closes.
        while (Time.timeScale == 0f)
        {
            yield return null;
        }
        player.StartRun();
    }

    //暂停：角色、计时和道具时间都停下
    public void GamePause()
    {
        DataCenter.Instance.GameData.IsPause = true;
        Time.timeScale = 0f;
    }

    //继续
    public void GameCotinue()
    {
        DataCenter.Instance.GameData.IsPause = false;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Brings the player back after a fall off the road or a resurrection: it flies back to a safe point
    /// (off the road) or gets up where it is, and runs on with a sprint.
    /// </summary>
    public void GameRecover()
    {
        GameCotinue();
        PlayerController.Instance.Reborn();
    }

    /// <summary>
    /// Before GameScreen is left or loaded again: time runs again, the battle space is closed and the
    /// profile (the stamina a restart spent) is saved.
    /// </summary>
    public void GameReset()
    {
        StopAllCoroutines();
        Time.timeScale = 1f;
        DataCenter.Instance.GameData.IsPause = true;
        if (DataCenter.Instance.IsBattleSpace)
        {
            DataCenter.Instance.IsBattleSpace = false;
        }
        DataCenter.Instance.PlayerData.SaveConfigData();
    }

    /// <summary>
    /// The run reached the level's end: one star for that, one more for each of the level's second and
    /// three-star conditions met; the best stars stay, a first win unlocks the next level, the gold and
    /// materials of the run go into the profile, which is saved, and the victory panel shows.
    /// </summary>
    public void GameWin()
    {
        GameData gameData = DataCenter.Instance.GameData;
        if (gameData.IsWin)
        {
            return;
        }
        gameData.IsWin = true;
        PlayerData playerData = DataCenter.Instance.PlayerData;
        playerData.VictoryPanel_flag = true;

        PlayerController player = PlayerController.Instance;
        player.Win();
        player.PlayWinParticle();

        int stars = 0;
        int level = playerData.curGameLevel;
        if (playerData.curGameMode != EnumDataDef.GameMode.Classic && playerData.PassInfo.ContainsKey(level))
        {
            stars = 1;
            if (IsConditionMet(LevelPassData.Instance.GetSecondCondition(level), gameData, playerData))
            {
                stars++;
            }
            if (IsConditionMet(LevelPassData.Instance.GetThreeStarCon(level), gameData, playerData))
            {
                stars++;
            }
            int oldStars = playerData.PassInfo[level];
            if (stars > oldStars)
            {
                playerData.PassInfo[level] = stars;
            }
            // -1 not played, 0 unlocked but never won.
            if (oldStars < 1 && playerData.curUnlockPass <= level && level < playerData.maxPass)
            {
                playerData.curUnlockPass = level + 1;
            }
        }

        playerData.GoldNum += gameData.curCoinValue;
        if (playerData.GameTempMaterials != null)
        {
            if (playerData.MaterialsInfo == null)
            {
                playerData.MaterialsInfo = new Dictionary<int, int>();
            }
            foreach (KeyValuePair<int, int> material in playerData.GameTempMaterials)
            {
                if (material.Value <= 0)
                {
                    continue;
                }
                if (playerData.MaterialsInfo.ContainsKey(material.Key))
                {
                    playerData.MaterialsInfo[material.Key] += material.Value;
                }
                else
                {
                    playerData.MaterialsInfo.Add(material.Key, material.Value);
                }
            }
        }
        if (playerData.maxCredit < gameData.curCredit)
        {
            playerData.maxCredit = gameData.curCredit;
        }
        DataCenter.Instance.PlayerData = playerData;
        playerData.SaveConfigData();

        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.VictoryPanel);
    }

    /// <summary>
    /// A condition reads "type:count|type:count" as LevelInfoPanel shows it (1 kills, 2 materials collected,
    /// 3 score); it is met when it has at least one entry and every entry is reached.
    /// </summary>
    bool IsConditionMet(string condition, GameData gameData, PlayerData playerData)
    {
        if (string.IsNullOrEmpty(condition))
        {
            return false;
        }
        bool hasEntry = false;
        string[] entries = condition.Split('|');
        for (int i = 0; i < entries.Length; i++)
        {
            string[] parts = entries[i].Split(':');
            int type;
            int count;
            if (parts.Length < 2 || !int.TryParse(parts[0], out type) || !int.TryParse(parts[1], out count))
            {
                continue;
            }
            int reached;
            if (type == 1)
            {
                reached = gameData.CountAllKill();
            }
            else if (type == 2)
            {
                reached = 0;
                if (playerData.GameTempMaterials != null)
                {
                    foreach (int materialCount in playerData.GameTempMaterials.Values)
                    {
                        reached += materialCount;
                    }
                }
            }
            else if (type == 3)
            {
                reached = gameData.curCredit;
            }
            else
            {
                continue;
            }
            hasEntry = true;
            if (reached < count)
            {
                return false;
            }
        }
        return hasEntry;
    }
}

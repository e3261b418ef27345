/*
 * Checks startup, profile saving and the offline refill rules, and the quit prompt on the back
 * key. Each test starts the game. Several tests change PlayerData or SystemConfig, save it, call
 * GameRunner.Restart, and then read DataCenter's PlayerData again, so the asserted values must
 * come from what was saved and reloaded.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 1, 2 and 21: the start reaches the main screen, the profile is saved and read back with its
/// offline rules, and the back key asks before quitting.
/// </summary>
public class StartTests
{
    [Fact]
    public void FreshStartReachesMainScreenWithItsPanelsAndTheFirstTutorialStep()
    {
        GameRunner.Start();

        GameRunner.AssertNoException();
        // The start must log no line beginning with "Error".
        Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error"));
        Assert.StartsWith("Scene: MainScreen", EngineHost.Screen());
        Transform canvas = GameRunner.Active("Canvas").transform;
        foreach (string panel in new[] { "MainSceneBGPanel", "MainPanel", "CommonPanel", "CharaHeadUI", "TutorialPanel" })
        {
            int count = 0;
            for (int i = 0; i < canvas.childCount; i++)
            {
                // Only active, direct children of Canvas count. Requiring exactly one of each
                // panel also catches duplicates.
                if (canvas.GetChild(i).name == panel && canvas.GetChild(i).gameObject.activeSelf)
                {
                    count++;
                }
            }
            Assert.True(count == 1, panel + " shown " + count + " times");
        }
        // The first tutorial step is shown, the next one is not, and the loading panel is already
        // gone.
        Assert.NotNull(GameRunner.Active("TS_StartGame"));
        Assert.Null(GameRunner.Active("TS_SelectLevel"));
        Assert.Null(GameRunner.Active("LoadingPanel"));
        Assert.Equal("僵尸比尔", GameRunner.Active("Name_Txt").GetComponent<Text>().text);
        // A fresh profile starts with 10 stamina.
        Assert.Equal(10, DataCenter.Instance.PlayerData.PhysicalNum);
        // PassInfo holds one entry for each level.
        Assert.Equal(DataCenter.Instance.PlayerData.maxPass, DataCenter.Instance.PlayerData.PassInfo.Count);
    }

    [Fact]
    public void SavedProfileIsReadBackOnTheNextStart()
    {
        GameRunner.Start();
        PlayerData data = DataCenter.Instance.PlayerData;
        data.GoldNum = 321;
        data.DiamondNum = 45;
        data.PhysicalNum = 3;
        data.Exp = 600;
        data.RoleLVInfo[2] = 205;
        data.ChallengeTimesInfo[1] = 2;
        data.PassInfo[1] = 3;
        data.FinishTutorial = true;
        data.Name = "比尔";
        // Saving before the restart makes the later checks read the file, not objects left in
        // memory.
        data.SaveConfigData();

        GameRunner.Restart();

        data = DataCenter.Instance.PlayerData;
        Assert.Equal("比尔", data.Name);
        Assert.Equal(321, data.GoldNum);
        Assert.Equal(45, data.DiamondNum);
        Assert.Equal(3, data.PhysicalNum);
        Assert.Equal(2, data.ChallengeTimesInfo[1]);
        Assert.Equal(3, data.PassInfo[1]);
        // Exp 600 is past level 2's cumulative 500: level 3; the head shows the role's own level.
        Assert.Equal(3, data.Level);
        Assert.Equal("Lv. 5", GameRunner.Active("Empiric_Txt").GetComponent<Text>().text);
        Assert.Null(GameRunner.Active("TutorialPanel"));

        // A reset profile is saved with its attempts refilled.
        data.ReInitPlayerData();
        GameRunner.Restart();
        Assert.Equal(5, DataCenter.Instance.PlayerData.ChallengeTimesInfo[1]);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void OfflineTimeRefillsStaminaAttemptsAndResizesPasses()
    {
        GameRunner.Start();
        DataCenter.Instance.PlayerData.PhysicalNum = 3;
        DataCenter.Instance.PlayerData.SaveConfigData();
        // Stamina 3 is saved with the last offline time set to 23 min 40 s ago. That covers four
        // full 5-minute periods, so 3 + 4 = 7. The fifth period is 3 min 40 s in, so the next
        // point is due in 80 s; the asserted range of 75 to 81 leaves room for startup time.
        SystemConfig.Instance.lastOfflineTime = DateTime.Now.AddMinutes(-23).AddSeconds(-40).ToString("yyyy-MM-dd HH:mm:ss");
        SystemConfig.Instance.ChallengeTimesInfo[1] = 0;
        SystemConfig.Instance.PassInfo.Clear();
        SystemConfig.Instance.PassInfo.Add(1, 2);
        SystemConfig.SaveConfig();

        GameRunner.Restart();

        PlayerData data = DataCenter.Instance.PlayerData;
        Assert.Equal(7, data.PhysicalNum);
        // The next point comes when the 5 minutes begun 3 min 40 s ago are over.
        Assert.InRange((data.PhysicalTime - DateTime.Now).TotalSeconds, 75, 81);
        // Same day: the spent attempts stay spent. Fewer saved passes than levels: kept, the rest locked.
        Assert.Equal(0, data.ChallengeTimesInfo[1]);
        Assert.Equal(data.maxPass, data.PassInfo.Count);
        Assert.Equal(2, data.PassInfo[1]);
        // Level numbers run from 1 to maxPass, and a locked level holds -1.
        Assert.Equal(-1, data.PassInfo[data.maxPass]);

        SystemConfig.Instance.lastOfflineTime = DateTime.Now.AddHours(-2).ToString("yyyy-MM-dd HH:mm:ss");
        // Two hours at 5 minutes a point would give 24 points, but stamina reads 10, the same as a
        // fresh profile. Setting the last offline day to yesterday makes the level's attempts
        // refill.
        SystemConfig.Instance.lastoffDay = DateTime.Now.DayOfYear - 1;
        SystemConfig.SaveConfig();

        GameRunner.Restart();

        data = DataCenter.Instance.PlayerData;
        Assert.Equal(10, data.PhysicalNum);
        Assert.Equal(LevelPassData.Instance.GetChallengeTimes(1), data.ChallengeTimesInfo[1]);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void EscapeAsksToQuitNoClosesWithTimeRunningSureQuits()
    {
        GameRunner.Start();

        GameRunner.Key(KeyCode.Escape);
        Assert.NotNull(GameRunner.Active("QuitGameUIPanel"));
        float frozen = Time.time;
        EngineHost.Wait(0.5f);
        // While the quit panel is open, Time.time stays frozen.
        Assert.Equal(frozen, Time.time);

        GameRunner.Click("No_Btn");
        Assert.Null(GameRunner.Active("QuitGameUIPanel"));
        float running = Time.time;
        EngineHost.Wait(0.5f);
        Assert.True(Time.time > running);
        // No closes the panel, lets time run again, and does not request a quit.
        Assert.False(EngineHost.QuitRequested);

        GameRunner.Key(KeyCode.Escape);
        GameRunner.Click("Sure_Btn");
        // Sure requests the quit.
        Assert.True(EngineHost.QuitRequested);
        GameRunner.AssertNoException();
    }
}

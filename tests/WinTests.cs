using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 12 and the tutorial's in-run steps: level 1 (sections 101 and 102, the WinProp near the end of 102) run
/// from the level map to the victory panel.
/// </summary>
public class WinTests
{
    static void WaitUntil(Func<bool> condition, float seconds)
    {
        float end = Time.realtimeSinceStartup + seconds;
        while (!condition() && Time.realtimeSinceStartup < end)
        {
            EngineHost.Frame();
        }
        Assert.True(condition(), "not within " + seconds + " s\n" + EngineHost.Screen());
    }

    // From the level map, whose tile 1 opens the level's info panel.
    static void BeginLevel1()
    {
        GameRunner.Click("Level001");
        GameRunner.Click("BeginBtn_Btn", 0.1f);
        WaitUntil(() => EngineHost.Screen().StartsWith("Scene: GameScreen"), 3f);
    }

    static bool Shown(string name)
    {
        return GameRunner.Active(name) != null;
    }

    [Fact]
    public void FirstLevelWonThroughTheTutorialShowsItsStarUnlocksLevel2AndKeepsTheGold()
    {
        GameRunner.Start();
        int gold = DataCenter.Instance.PlayerData.GoldNum;
        GameRunner.Click("LevelMode_Btn");
        BeginLevel1();

        // The tutorial stops the run at 850 m until the jump button, then at 1907 m until the attack button.
        WaitUntil(() => Shown("TS_StartJump"), 6f);
        int distance = GameData.Instance.distance;
        EngineHost.Wait(1f);
        Assert.Equal(distance, GameData.Instance.distance);
        // Before the tutorial is over the pause button does nothing.
        GameRunner.Click("Pause_Btn");
        Assert.False(Shown("PausePanel"));
        GameRunner.Click("Jump_Btn", 0.1f);
        Assert.False(Shown("TS_StartJump"));
        Assert.True(PlayerController.Instance.isOnceJump);
        WaitUntil(() => Shown("TS_StartAttack"), 6f);
        GameRunner.Click("Attack_Btn");
        Assert.True(MonoSingleton<TutorialManager>.Instance.pFinish);
        Assert.True(GameData.Instance.distance > 1907);

        WaitUntil(() => Shown("VictoryPanel"), 10f);
        Assert.True(GameData.Instance.IsWin);
        Assert.True(Shown("Star1_Img"));
        Assert.False(Shown("Star2_Img"));
        Assert.False(Shown("Star3_Img"));
        int won = GameData.Instance.curCoinValue;
        Assert.True(won > 0);
        Assert.Equal(won.ToString(), GameRunner.Active("Gold_Txt").GetComponent<Text>().text);
        Assert.Equal(GameData.Instance.curCredit.ToString(), GameRunner.Active("Score_Txt").GetComponent<Text>().text);
        // The run stands still behind the panel.
        float x = PlayerController.Instance.transform.position.x;
        EngineHost.Wait(0.5f);
        Assert.Equal(x, PlayerController.Instance.transform.position.x);

        GameRunner.Click("Continue_Btn");
        Assert.Contains("Level002 [LevelOpen]", EngineHost.Screen());
        GameRunner.Restart();
        PlayerData data = DataCenter.Instance.PlayerData;
        Assert.Equal(gold + won, data.GoldNum);
        Assert.Equal(1, data.PassInfo[1]);
        Assert.Equal(2, data.curUnlockPass);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void ASecondLowerResultKeepsTheStars()
    {
        GameRunner.Start();
        MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.FinishAll);
        GameRunner.Click("LevelMode_Btn");
        BeginLevel1();
        // Level 1's three-star condition is a score of 3000: one star for the end, one for the score.
        GameData.Instance.curCredit = 3000;
        WaitUntil(() => Shown("VictoryPanel"), 15f);
        Assert.Equal(2, DataCenter.Instance.PlayerData.PassInfo[1]);
        Assert.True(Shown("Star2_Img"));
        GameRunner.Click("Continue_Btn");

        BeginLevel1();
        WaitUntil(() => Shown("VictoryPanel"), 15f);
        Assert.True(GameData.Instance.curCredit < 3000);
        Assert.Equal(2, DataCenter.Instance.PlayerData.PassInfo[1]);
        Assert.True(Shown("Star2_Img"));
        Assert.False(Shown("Star3_Img"));
        Assert.Equal(2, DataCenter.Instance.PlayerData.curUnlockPass);
        GameRunner.AssertNoException();
    }
}

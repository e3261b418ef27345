/*
 * Drives classic runs through the game's own buttons and keys, stepping engine frames and checking
 * game data, player flags and on-screen text. Every test begins with StartClassicRun, which starts
 * the game, marks the tutorial finished and clicks the classic button. WaitUntil advances frames
 * until a condition holds or a real-time limit runs out. Sections lists the section manager's
 * children in order, so comparing its string checks both which sections exist and their order.
 * Each test ends with GameRunner.AssertNoException.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 8, 10 and 11: a classic run started from the main menu (the road made ahead and recycled behind,
/// jumps, attacks, the speed step), the pause panel, and falling off the road down to the resurrection panel.
/// Classic sections: 1 a road with coins, 2 a plain road, 3 two roads with a gap at x 120..124.
/// </summary>
public class RunTests
{
    /// <summary>
    /// A getter rather than a stored field, so every use reads the current Instance, including
    /// after a restart.
    /// </summary>
    static PlayerController Player
    {
        get { return PlayerController.Instance; }
    }

    /// <summary>
    /// The named object must be active and carry a Text, since Active gives null for objects that
    /// are not shown.
    /// </summary>
    static string Txt(string name)
    {
        return GameRunner.Active(name).GetComponent<Text>().text;
    }

    // Runs frames until the condition holds, failing after the given seconds of real game time.
    static void WaitUntil(Func<bool> condition, float seconds)
    {
        // The deadline uses realtimeSinceStartup, which Time.timeScale does not affect, so a
        // paused run still runs out of time.
        float end = Time.realtimeSinceStartup + seconds;
        while (!condition() && Time.realtimeSinceStartup < end)
        {
            EngineHost.Frame();
        }
        // The condition is checked once more after the loop, so a condition first met on the last
        // frame still passes; on failure the screen dump is part of the message.
        Assert.True(condition(), "not within " + seconds + " s\n" + EngineHost.Screen());
    }

    /// <summary>
    /// Gives names separated by single spaces, such as "Section:1 Section:2", and an empty string
    /// when the manager has no children.
    /// </summary>
    static string Sections()
    {
        Transform manager = CreateSectionManage.Instance.transform;
        string names = "";
        for (int i = 0; i < manager.childCount; i++)
        {
            names += manager.GetChild(i).name + " ";
        }
        return names.Trim();
    }

    static void StartClassicRun()
    {
        GameRunner.Start();
        // Skipping to FinishAll before the click keeps tutorial steps from holding the run.
        MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.FinishAll);
        GameRunner.Click("Classic_Btn", 3f);
    }

    [Fact]
    public void ClassicRunFromTheMainMenuAdvancesAndPassesASectionBoundary()
    {
        StartClassicRun();

        Assert.StartsWith("Scene: GameScreen", EngineHost.Screen());
        int distance = GameData.Instance.distance;
        Assert.True(distance > 0);
        Assert.Equal(distance + "m", Txt("Distance_Txt"));
        Assert.NotEqual("000:00", Txt("Time_Txt"));
        Assert.Equal("Section:1 Section:2", Sections());
        // Kept so the test can see later that section 1 has been destroyed.
        GameObject first = GameRunner.Active("Section:1");

        // The leave trigger near the end of section 1 makes section 3; the enter trigger of section 2 frees section 1.
        WaitUntil(() => Sections() == "Section:1 Section:2 Section:3", 8f);
        // Section 3 must appear while the player is still short of x 40.
        Assert.True(Player.transform.position.x < 40f);
        WaitUntil(() => Sections() == "Section:2 Section:3", 4f);
        // Destroy only takes effect at the end of a frame, so one more frame is run first. Unity's
        // overloaded == reports a destroyed object as null, while the plain reference itself stays
        // non-null.
        EngineHost.Frame();
        Assert.True(first == null);
        // Section 1 is freed once the player is between x 45 and x 50.
        Assert.InRange(Player.transform.position.x, 45f, 50f);
        Assert.True(GameData.Instance.distance > distance);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void JumpsLeaveTheGroundAndLandAndAttacksSpendMp()
    {
        StartClassicRun();
        Assert.True(Player.character.isGrounded);

        GameRunner.Click("Jump_Btn", 0.1f);
        Assert.False(Player.character.isGrounded);
        float single = 0f;
        // The condition also records the highest y reached on each frame, giving the peak of the
        // single jump.
        WaitUntil(() => { single = Mathf.Max(single, Player.transform.position.y); return Player.character.isGrounded; }, 2f);
        // The once-jump flag is only expected to clear one frame after landing.
        EngineHost.Frame();
        Assert.False(Player.isOnceJump);

        // A second press in the air jumps again from there, higher than a single jump.
        EngineHost.PressKey(KeyCode.UpArrow);
        // The 0.25 s wait makes the second press land while the player is in the air.
        EngineHost.Wait(0.25f);
        EngineHost.PressKey(KeyCode.UpArrow);
        EngineHost.Frame();
        Assert.True(Player.isTwiceJump);
        float twice = 0f;
        WaitUntil(() => { twice = Mathf.Max(twice, Player.transform.position.y); return Player.character.isGrounded; }, 3f);
        Assert.True(twice > single + 0.5f, single + " / " + twice);
        // The player lands back at y 1, compared to one decimal place.
        Assert.Equal(1f, Player.transform.position.y, 1);

        float mp = GameData.Instance.curMP;
        GameRunner.Key(KeyCode.A, 0.1f);
        // Each attack costs exactly 1 MP.
        Assert.Equal(mp - 1, GameData.Instance.curMP);
        Assert.True(Player.isAttacking);
        Assert.Equal(Animator.StringToHash("attack1"), Player.CurrentState());
        EngineHost.Wait(0.5f);
        // An attack is over within 0.5 s.
        Assert.False(Player.isAttacking);
        // The attack button spends MP as the key does, and at MP 0 starts no attack.
        GameRunner.Click("Attack_Btn", 0.1f);
        Assert.Equal(mp - 2, GameData.Instance.curMP);
        Assert.True(Player.isAttacking);
        EngineHost.Wait(0.5f);
        GameData.Instance.curMP = 0;
        GameRunner.Click("Attack_Btn", 0.1f);
        Assert.False(Player.isAttacking);
        // MP stays at 0 rather than going negative.
        Assert.Equal(0, GameData.Instance.curMP);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void ClassicSpeedRisesBy20AtEach5000m()
    {
        StartClassicRun();

        // This can take up to 25 s of run. The speed is still the base 300 just before the 5000 m
        // mark.
        WaitUntil(() => GameData.Instance.distance >= 4900, 25f);
        Assert.Equal(300f, GameData.Instance.origRunSpeed);
        WaitUntil(() => GameData.Instance.distance >= 5000, 2f);
        // One extra frame lets the speed step follow the distance update. Both the base speed and
        // the current speed then read 320, which is 300 + 20.
        EngineHost.Frame();
        Assert.Equal(320f, GameData.Instance.origRunSpeed);
        Assert.Equal(320f, GameData.Instance.curRunSpeed);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void PauseStopsTheRunAndContinueResumesAfterTheCountdown()
    {
        StartClassicRun();
        GameRunner.Click("Pause_Btn");
        Assert.NotNull(GameRunner.Active("PausePanel"));
        int distance = GameData.Instance.distance;
        string time = Txt("Time_Txt");
        EngineHost.Wait(1f);
        // While the game is paused, neither the distance nor the time text changes.
        Assert.Equal(distance, GameData.Instance.distance);
        Assert.Equal(time, Txt("Time_Txt"));

        GameRunner.Click("Continue_Btn");
        Assert.Null(GameRunner.Active("PausePanel"));
        // After Continue a countdown shows Num2, and the distance holds until the countdown ends.
        WaitUntil(() => GameRunner.Active("Num2") != null, 1.5f);
        Assert.Equal(distance, GameData.Instance.distance);
        WaitUntil(() => GameData.Instance.distance > distance, 2.5f);
        // By the time the distance grows again, the countdown is gone and the time scale is back
        // to 1.
        Assert.Null(GameRunner.Active("Num1"));
        Assert.Equal(1f, Time.timeScale);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void RestartSpendsStaminaAndBackToHallLeavesTheRun()
    {
        StartClassicRun();
        // Stamina is read before the restart so its cost can be measured.
        int stamina = DataCenter.Instance.PlayerData.PhysicalNum;

        GameRunner.Click("Pause_Btn");
        GameRunner.Click("Restart_Btn", 0.2f);
        Assert.StartsWith("Scene: GameScreen", EngineHost.Screen());
        Assert.Equal(0, GameData.Instance.distance);
        Assert.Equal(stamina - 1, DataCenter.Instance.PlayerData.PhysicalNum);
        // The saved LocalSetting.json must hold the lowered stamina, matched as the exact text
        // "PhysicalNum": N.
        Assert.Contains("\"PhysicalNum\": " + (stamina - 1), File.ReadAllText(Path.Combine(GameRunner.SaveFolder, "LocalSetting.json")));
        EngineHost.Wait(2.5f);
        // The restarted run must be moving again within 2.5 s.
        Assert.True(GameData.Instance.distance > 0);

        GameRunner.Click("Pause_Btn");
        GameRunner.Click("BackToHall_Btn");
        Assert.StartsWith("Scene: MainScreen", EngineHost.Screen());
        // Going back to the main screen leaves the time scale at 1.
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameRunner.Active("GamePanel"));
        GameRunner.AssertNoException();
    }

    [Fact]
    public void RunningOffTheRoadTakesTheHangHarmAndFliesBackToASafePoint()
    {
        StartClassicRun();
        float hp = GameData.Instance.curHP;
        // The hang harm depends on the current game level.
        int harm = LevelPassData.Instance.GetHangHarm(DataCenter.Instance.PlayerData.curGameLevel);

        WaitUntil(() => Player.isOutOfRoad, 25f);
        // A fall off the road takes the player below y -9.
        Assert.True(Player.transform.position.y < -9f);
        WaitUntil(() => Player.isRebroningGoToRoad, 0.2f);
        // The harm is taken as soon as the fly-back starts.
        Assert.Equal(hp - harm, GameData.Instance.curHP);

        // Back above the road after the gap (x 124..164), running on with a sprint; the harm is taken once.
        WaitUntil(() => !Player.isOutOfRoad && Player.character.isGrounded, 3f);
        Assert.InRange(Player.transform.position.x, 124f, 135f);
        Assert.True(Player.isDash);
        float x = Player.transform.position.x;
        EngineHost.Wait(1f);
        // The sprint carries the player more than 8 units in 1 s.
        Assert.True(Player.transform.position.x > x + 8f);
        Assert.Equal(hp - harm, GameData.Instance.curHP);
        // The life slider shows HP as a fraction of max HP. For example, with HP 100, harm 20 and
        // max HP 100, the slider reads 0.8.
        Assert.Equal((hp - harm) / GameData.Instance.maxHP, GameRunner.Active("LifeValue_Sld").GetComponent<Slider>().value);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void AtHpZeroTheResurrectionPanelShowsScoreAndBestAndItsCountdownReturnsToTheMainScreen()
    {
        StartClassicRun();
        // Setting HP to exactly the hang harm makes the first fall bring it to 0.
        GameData.Instance.curHP = LevelPassData.Instance.GetHangHarm(DataCenter.Instance.PlayerData.curGameLevel);

        WaitUntil(() => GameRunner.Active("ResurrectionPanel") != null, 25f);
        int score = GameData.Instance.curCredit;
        int distance = GameData.Instance.distance;
        Assert.True(score > 0);
        Assert.Equal("目前得分：" + score, Txt("CurGrade"));
        // The best score shown equals this run's score.
        Assert.Equal("您的最高得分：" + score, Txt("HistoryBestGrade"));
        Assert.Equal(AnimatorNameDefine.Dead, Player.CurrentState());
        EngineHost.Wait(3f);
        // Behind the panel the run stands still, and the game screen stays for at least 3 s.
        Assert.Equal(distance, GameData.Instance.distance);
        Assert.StartsWith("Scene: GameScreen", EngineHost.Screen());

        WaitUntil(() => EngineHost.Screen().StartsWith("Scene: MainScreen"), 3f);
        Assert.Null(GameRunner.Active("ResurrectionPanel"));
        // After the restart, the best score must have been saved as this run's score.
        GameRunner.Restart();
        Assert.Equal(score, DataCenter.Instance.PlayerData.maxCredit);
        GameRunner.AssertNoException();
    }
}

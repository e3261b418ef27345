using System;
using DG.Tweening;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Pick-ups, obstacles, attacks, road trigger points, in-run props and the battle space, in a classic
/// run started from the main menu. Rule tests place a prefab of the game's own pools in front of the
/// running player, on the flat road the classic run starts with (clear of items past its coins at
/// x 10..18, up to its first gap at x 120).
/// </summary>
public class PickupTests
{
    private static PlayerController Player
    {
        get { return PlayerController.Instance; }
    }

    private static GameData Game
    {
        get { return GameData.Instance; }
    }

    // A classic run on a profile past the tutorial (set up by setup), until the player has run past fromX.
    private static void Run(float fromX = 20f, Action<PlayerData> setup = null)
    {
        GameRunner.Start();
        PlayerData data = DataCenter.Instance.PlayerData;
        data.FinishTutorial = true;
        if (setup != null)
        {
            setup(data);
        }
        data.SaveConfigData();
        GameRunner.Restart();
        GameRunner.Click("Classic_Btn", 0.1f);
        WaitUntil(() => Player != null && Player.transform.position.x > fromX, 12f);
    }

    private static void WaitUntil(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 30f && !done(); i++)
        {
            EngineHost.Frame();
        }
        Assert.True(done(), "waited " + seconds + " s in vain\n" + EngineHost.Screen());
    }

    // A prefab of ItemsPool placed `ahead` in front of the player, as a section places it.
    private static T Place<T>(string prefab, float ahead, float y = 1f) where T : ItemBase
    {
        Transform item = PoolManager.Pools["ItemsPool"].Spawn(prefab);
        item.position = new Vector3(Player.transform.position.x + ahead, y, 0f);
        T script = item.GetComponent<T>();
        script.Init();
        return script;
    }

    // A road of RoadPool laid over the section's road with its origin `ahead` of the player.
    private static Transform PlaceRoad(string prefab, float ahead)
    {
        Transform road = PoolManager.Pools["RoadPool"].Spawn(prefab);
        road.position = new Vector3(Player.transform.position.x + ahead, 0f, 0f);
        road.GetComponent<RoadBase>().Init();
        return road;
    }

    private static string TextOf(string name)
    {
        GameObject go = GameRunner.Active(name);
        Assert.True(go != null, name + " is not shown\n" + EngineHost.Screen());
        return go.GetComponent<Text>().text;
    }

    [Fact]
    public void ClassicRunThroughTheCoinRowAddsGoldAndScore()
    {
        GameRunner.Start();
        MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.FinishAll);
        GameRunner.Click("Classic_Btn", 8f);
        // Five copper coins (LevelPropData 2001: 1 gold, 10 points each) on the first road.
        Assert.Equal("5", TextOf("GoldNum_Txt"));
        Assert.Equal("50", TextOf("ScoreNum_Txt"));
        GameRunner.AssertNoException();
    }

    [Fact]
    public void PowerUpsLastTheirTime()
    {
        Run();
        // Blood and chicken give their row once: HP +20, MP +5, 10 points each.
        Game.curHP = 50;
        Game.curMP = 10;
        int credit = Game.curCredit;
        Place<PropsBase>("BloodProp", 1.5f);
        Place<PropsBase>("ChickenProp", 3f);
        EngineHost.Wait(0.7f);
        Assert.Equal(70f, Game.curHP);
        Assert.Equal(15f, Game.curMP);
        Assert.Equal(credit + 20, Game.curCredit);

        // Magnet (2008: 10 s) pulls a silver coin out of reach, then ends.
        Run(4f);
        Place<PropsBase>("MagnetProp", 1f);
        PropsBase silver = Place<PropsBase>("SliverProp", 4f, 4.5f);
        EngineHost.Wait(1f);
        Assert.True(Player.isMagnet && Player.magnetCheck.activeSelf);
        Assert.False(silver.gameObject.activeSelf);
        // Paused (as at a death), its time stands still.
        Game.IsPause = true;
        EngineHost.Wait(10f);
        Assert.True(Player.isMagnet);
        Game.IsPause = false;
        EngineHost.Wait(8.7f);
        Assert.True(Player.isMagnet);
        EngineHost.Wait(0.6f);
        Assert.False(Player.isMagnet || Player.magnetCheck.activeSelf);

        // Sprint: dashRunSpeedMulti times the speed and a shield for dashTime (3 s).
        Run(4f);
        Place<PropsBase>("SprintProp", 1f);
        EngineHost.Wait(0.3f);
        Assert.True(Player.isDash && Player.isShield);
        Assert.Equal(Game.origRunSpeed * Game.dashRunSpeedMulti, Game.curRunSpeed);
        // A second sprint within the first runs its own time, then the speed before both comes back.
        PropsBase second = Place<PropsBase>("SprintProp", 3f);
        EngineHost.Wait(0.3f);
        Assert.False(second.gameObject.activeSelf);
        EngineHost.Wait(3f);
        Assert.False(Player.isDash || Player.isShield);
        Assert.Equal(Game.origRunSpeed, Game.curRunSpeed);

        // Bigger (2011: 8 s): the model grows to 1.35 and shields, then shrinks back.
        Run(4f);
        Place<PropsBase>("BiggerProp", 1f);
        EngineHost.Wait(0.7f);
        Transform model = Player.GetAnimatorManager().transform;
        Assert.True(Player.isBigger && Player.isShield);
        Assert.Equal(1.35f, model.localScale.x, 2);
        EngineHost.Wait(8f);
        Assert.False(Player.isBigger || Player.isShield);
        Assert.Equal(1f, model.localScale.x, 2);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void SpikyBallHurtsUnlessShielded()
    {
        Run(4f);
        float hp = Game.curHP;
        Place<ObstacleBase>("SpikyBallObs", 1.5f);
        EngineHost.Wait(0.5f);
        Assert.Equal(hp - MonsterData.Instance.GetHurt(106), Game.curHP);
        Assert.Equal(1, Game.curBeHitSpikyNum);

        // ShieldProp (2009: 8 s): the next ball is knocked away and hurts nothing.
        Place<PropsBase>("ShieldProp", 1f);
        EngineHost.Wait(0.3f);
        Assert.True(Player.isShield);
        hp = Game.curHP;
        Place<ObstacleBase>("SpikyBallObs", 1.5f);
        EngineHost.Wait(0.5f);
        Assert.Equal(hp, Game.curHP);
        Assert.Equal(2, Game.curBeHitSpikyNum);
        EngineHost.Wait(8f);
        Assert.False(Player.isShield);
        GameRunner.AssertNoException();
    }

    // Places a skull `ahead`, attacks at once and waits for the blow; true if it died.
    private static bool AttackSkull(float ahead)
    {
        SkullBaseObs skull = Place<SkullBaseObs>("SkullBaseObs", ahead);
        GameRunner.Click("Attack_Btn", 0.5f);
        return !skull.isActive;
    }

    [Fact]
    public void AttackKillsSkullWithPerfectOrGreatCredit()
    {
        Run();
        PlayerData data = DataCenter.Instance.PlayerData;
        int credit = Game.curCredit;
        int killScore = MonsterData.Instance.GetKillScore(101);

        // Within AttackPerfectDist (3): the perfect streak grows, with ComboData's credit for it.
        Assert.True(AttackSkull(2.8f));
        Assert.Equal(1, data.PerfectAttackCount);
        Assert.Equal(credit += killScore + ComboData.Instance.GetPrefectPlus(1), Game.curCredit);
        Assert.True(GameRunner.Active("Perfect_Img") != null && GameRunner.Active("Great_Img") == null);
        Assert.Equal("+" + ComboData.Instance.GetPrefectPlus(1), TextOf("Credit_Txt"));
        Assert.True(AttackSkull(2.8f));
        Assert.Equal(2, data.PerfectAttackCount);
        Assert.Equal(credit += killScore + ComboData.Instance.GetPrefectPlus(2), Game.curCredit);
        Assert.Equal(2, Game.curKillBombSkullNum);

        // Within AttackGreatDist (6): great credit, and the streak starts again.
        Assert.True(AttackSkull(5f));
        Assert.Equal(0, data.PerfectAttackCount);
        Assert.Equal(credit += killScore + ComboData.Instance.GetGreatPlus(1), Game.curCredit);
        Assert.True(GameRunner.Active("Great_Img") != null && GameRunner.Active("Perfect_Img") == null);

        // Beyond it the kill gives its score only and resets the streak.
        Assert.True(AttackSkull(2.8f));
        Assert.Equal(1, data.PerfectAttackCount);
        credit = Game.curCredit;
        Assert.True(AttackSkull(7.5f));
        Assert.Equal(0, data.PerfectAttackCount);
        Assert.Equal(credit + killScore, Game.curCredit);
        EngineHost.Wait(1f);
        Assert.Null(GameRunner.Active("DamageUIPanel"));

        // An untouched skull hurts the player as it passes.
        float hp = Game.curHP;
        Place<SkullBaseObs>("SkullBaseObs", 6f);
        EngineHost.Wait(1.5f);
        Assert.Equal(hp - MonsterData.Instance.GetHurt(101), Game.curHP);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void HangSlideAndSpringPointsActOnThePlayer()
    {
        Run();
        // RoadHang: the hang zone (x 6..16) holds gravity at 0; a jump there takes hangJumpDelta.
        Transform vine = PlaceRoad("RoadHang", -4f).Find("VineRoot/Vine");
        EngineHost.Wait(0.4f);
        Assert.True(Player.isHanging);
        Assert.True(Game.curGraity < Game.originGraity);
        float ground = Player.transform.position.y;
        GameRunner.Click("Jump_Btn", 0f);
        float top = ground;
        for (int i = 0; i < 30; i++)
        {
            EngineHost.Frame();
            top = Mathf.Max(top, Player.transform.position.y);
        }
        Assert.True(top > ground + 3f, "a hang jump rises " + (top - ground));
        WaitUntil(() => Player.character.isGrounded, 3f);
        EngineHost.Wait(0.2f);
        Assert.False(Player.isHanging);
        Assert.Equal(Game.originGraity, Game.curGraity);
        // The vine, enabled again, swings once.
        vine.gameObject.SetActive(false);
        vine.gameObject.SetActive(true);
        Assert.Equal(1, vine.DOKill());

        // RoadSlide: slideRunSpeed from x 8 to x 30.
        Run();
        PlaceRoad("RoadSlide", -6f);
        EngineHost.Wait(0.5f);
        Assert.True(Player.isSlide);
        Assert.Equal(Game.slideRunSpeed, Game.curRunSpeed);
        WaitUntil(() => !Player.isSlide, 6f);
        Assert.Equal(Game.origRunSpeed, Game.curRunSpeed);

        // RoadSpring: the spring at x 10 throws the player in an arc to its target at x 30.
        Run();
        Transform spring = PlaceRoad("RoadSpring", -8f);
        EngineHost.Wait(0.5f);
        Assert.True(Player.isGotoTarget);
        Assert.True(Player.transform.position.y > ground + 5f);
        WaitUntil(() => !Player.isGotoTarget, 1f);
        Assert.InRange(Player.transform.position.x - spring.position.x, 29.5f, 30.5f);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void SmallPropsUseOwnedOnesElseOpenTheirOffer()
    {
        Run(20f, p =>
        {
            p.Magnet = 1;
            p.Sprint = 0;
            p.DiamondNum = 0;
        });
        // One magnet owned: used, with its cooldown; none left and no diamonds: the diamond offer.
        GameRunner.Click("SmallProp_1", 0.2f);
        Assert.True(Player.isMagnet);
        Assert.Equal(0, DataCenter.Instance.PlayerData.Magnet);
        Assert.NotNull(GameRunner.Active("CD_Img"));
        EngineHost.Wait(PropData.Instance.GetCdTime(2018));
        Assert.True(EngineHost.Click("SmallProp_1"));
        Assert.NotNull(GameRunner.Active("PaymentPanel"));
        EngineHost.Wait(1f);
        Assert.Null(GameRunner.Active("PaymentPanel"));

        // No sprint owned: the sprint offer.
        GameRunner.Click("SmallProp_2", 0.2f);
        Assert.NotNull(GameRunner.Active("SprintPanel"));
        // Closed while it still slides in, it leaves the run going.
        GameRunner.Click("Close_Btn", 1f);
        Assert.Null(GameRunner.Active("SprintPanel"));
        Assert.Equal(1f, Time.timeScale);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void BigPropsPayWithDiamondsOncePerRun()
    {
        Run(20f, p => p.DiamondNum = 25);
        // BigProp1 blood (2004): 10 diamonds for +30% HP and max HP.
        float maxHp = Game.maxHP;
        GameRunner.Click("BigProp1_Btn", 0.2f);
        Assert.Equal(15, DataCenter.Instance.PlayerData.DiamondNum);
        Assert.Equal((int)(maxHp * 1.3f), (int)Game.maxHP);
        Assert.Null(GameRunner.Active("BigProp1_Btn"));
        // BigProp3 sprint (2006): a sprint for its 5 s.
        GameRunner.Click("BigProp3_Btn", 0.2f);
        Assert.True(Player.isDash);
        // Short of diamonds: the diamond offer, nothing used.
        GameRunner.Click("BigProp2_Btn", 0f);
        Assert.NotNull(GameRunner.Active("PaymentPanel"));
        Assert.Equal(5, DataCenter.Instance.PlayerData.DiamondNum);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void BattleSpaceTakesAttacksAndEndsWhenItsMonstersAreDead()
    {
        Run();
        // RoadBattle's trigger at x 6, three battle monsters ahead of it.
        PlaceRoad("RoadBattle", -4f);
        for (int i = 0; i < 3; i++)
        {
            Place<SkullBaseObs>("BattleSkullObs", 12f + 6f * i);
        }
        WaitUntil(() => DataCenter.Instance.IsBattleSpace, 1f);
        EngineHost.Wait(0.5f);
        float x = Player.transform.position.x;
        EngineHost.Wait(1f);
        Assert.Equal(x, Player.transform.position.x);
        Assert.Equal("战斗积分：0", TextOf("BattleCredit_Txt"));
        Assert.Null(GameRunner.Active("Distance_Txt"));

        GameRunner.Click("Attack_Btn", 0.6f);
        Assert.Equal("战斗积分：" + MonsterData.Instance.GetKillScore(110), TextOf("BattleCredit_Txt"));
        Assert.True(DataCenter.Instance.IsBattleSpace);
        GameRunner.Click("Attack_Btn", 0.6f);
        GameRunner.Click("Attack_Btn", 0.6f);
        Assert.False(DataCenter.Instance.IsBattleSpace);
        Assert.Null(GameRunner.Active("BattleSpaceUIGo"));
        Assert.NotNull(GameRunner.Active("Distance_Txt"));
        x = Player.transform.position.x;
        EngineHost.Wait(0.5f);
        Assert.True(Player.transform.position.x > x + 2f);
        GameRunner.AssertNoException();
    }
}

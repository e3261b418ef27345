/*
 * Drives the luck-draw panel through GameRunner clicks and compares the profile before and after
 * each draw. Holdings snapshots gold, diamonds, keys and materials into one id-keyed map. Gains
 * diffs such a snapshot against the live profile. Table formats a lottery row the same way, so a
 * single gain can be matched against the row's entries. Each test calls GameRunner.Start first,
 * and a paid order is arranged with AndroidJavaObject.AnswerPaidOnce before the click that places
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 17: the luck draw. The free draw and its 10-hour timer, gold and diamond draws with their
/// shortfall gifts, the weighted pick, and the ten-draw purchase.
/// </summary>
public class LuckDrawTests
{
    private static PlayerData Player
    {
        get { return DataCenter.Instance.PlayerData; }
    }

    // Gold (8), diamonds (9), keys (10) and materials by id.
    private static Dictionary<int, int> Holdings()
    {
        // The copy constructor takes a snapshot that later profile changes do not touch; ids 8 to
        // 10 overwrite any material entries with the same ids.
        Dictionary<int, int> held = new Dictionary<int, int>(Player.MaterialsInfo);
        held[8] = Player.GoldNum;
        held[9] = Player.DiamondNum;
        held[10] = Player.KeyNum;
        return held;
    }

    // What changed since before, as "id:delta".
    private static List<string> Gains(Dictionary<int, int> before)
    {
        Dictionary<int, int> now = Holdings();
        // Keys from both maps are taken, so an id present on only one side counts as 0 on the
        // other; before {8:100} and now {8:150, 17:1} give ["8:50", "17:1"], in id order.
        return now.Keys.Union(before.Keys).OrderBy(id => id)
            .Select(id => new { id, delta = (now.ContainsKey(id) ? now[id] : 0) - (before.ContainsKey(id) ? before[id] : 0) })
            .Where(g => g.delta != 0).Select(g => g.id + ":" + g.delta).ToList();
    }

    private static List<string> Table(int row)
    {
        // A gain string equals one of these entries only when its delta equals that entry's num.
        return LotterySystemData.Instance.GetLotteryReward(row).Select(r => r.id + ":" + r.num).ToList();
    }

    private static string TextOf(string path)
    {
        // GameObject.Find only sees active objects, so the panel must already be open.
        return GameObject.Find("LuckDrawPanel").transform.Find(path).GetComponent<Text>().text;
    }

    [Fact]
    public void FreeDrawGrantsOneRewardAndStartsTheTenHourTimer()
    {
        GameRunner.Start();
        GameRunner.Click("LuckDraw_Btn");
        Assert.Null(GameRunner.Active("MainPanel"));
        Assert.Equal("免费探宝", TextOf("LuckDrawItem_1/LuckDrawBtn1/Text"));
        Dictionary<int, int> before = Holdings();
        GameRunner.Click("LuckDrawBtn1", 2f);

        List<string> gained = Gains(before);
        Assert.Single(gained);
        Assert.Contains(gained[0], Table(1));
        // 36000 seconds is ten hours; the lower bound leaves ten seconds for the 2 s click wait
        // and frame time.
        Assert.InRange(MonoSingleton<TimeControl>.Instance.TimeLeft4Free, 35990, 36000);
        // FreeDrawTime is stored as text and parsed here; 9.99 hours leaves about 36 seconds of
        // slack.
        Assert.InRange((DateTime.Parse(Player.FreeDrawTime) - DateTime.Now).TotalHours, 9.99, 10.0);
        Assert.Equal("探宝", TextOf("LuckDrawItem_1/LuckDrawBtn1/Text"));
        Assert.StartsWith("09:59:", TextOf("LuckDrawItem_1/TimeLeftTxt"));
        // The first reward slot shows the gained count prefixed with "x", with any minus sign
        // stripped.
        Assert.Equal("x" + gained[0].Split(':')[1].TrimStart('-'), TextOf("ItemContainer/Item0/Num"));
        Assert.NotNull(GameRunner.Active("Item0"));
        GameRunner.Click("GetReward_Btn");
        Assert.Null(GameRunner.Active("Item0"));
        Assert.Null(GameRunner.Active("GetReward_Btn"));
        GameRunner.Click("Close_Btn");
        Assert.NotNull(GameRunner.Active("MainPanel"));

        // The timer is saved: the next start offers no free draw.
        GameRunner.Restart();
        int left = MonoSingleton<TimeControl>.Instance.TimeLeft4Free;
        // This bound is wider than the one before the restart because the restart itself takes
        // time.
        Assert.InRange(left, 35980, 36000);
        // It counts down a second each second.
        EngineHost.Wait(10f);
        // A 9 to 11 second drop over a 10 s wait allows for frame rounding.
        Assert.InRange(left - MonoSingleton<TimeControl>.Instance.TimeLeft4Free, 9, 11);
        GameRunner.Click("LuckDraw_Btn");
        Assert.Equal("探宝", TextOf("LuckDrawItem_1/LuckDrawBtn1/Text"));
        GameRunner.AssertNoException();
    }

    [Fact]
    public void GoldDrawChargesOrOpensTheGoldGift()
    {
        GameRunner.Start();
        MonoSingleton<TimeControl>.Instance.ResetFreeTime();
        Player.GoldNum = 15000;
        Player.DiamondNum = 0;
        GameRunner.Click("LuckDraw_Btn");
        Dictionary<int, int> before = Holdings();
        // The 10000-gold price is subtracted in advance, so Gains reports only the reward: 15000
        // becomes 5000 here, and gold after the draw is 5000 plus any gold reward.
        before[8] -= 10000;
        GameRunner.Click("LuckDrawBtn1", 2f);
        List<string> gained = Gains(before);
        Assert.Single(gained);
        Assert.Contains(gained[0], Table(1));
        GameRunner.Click("GetReward_Btn");

        // Short of gold: the gold gift is ordered, nothing is charged or drawn.
        Player.GoldNum = 9999;
        before = Holdings();
        // A zero wait lets PaymentPanel be checked before the unpaid answer hides it.
        GameRunner.Click("LuckDrawBtn1", 0f);
        Assert.Contains("devOrderItem 5", EngineHost.Log);
        Assert.NotNull(GameRunner.Active("PaymentPanel"));
        EngineHost.Wait(2f);
        Assert.Empty(Gains(before));
        Assert.Null(GameRunner.Active("Item0"));
        // Short of diamonds: the diamond gift.
        GameRunner.Click("LuckDrawBtn2", 2f);
        Assert.Contains("devOrderItem 9", EngineHost.Log);
        Assert.Empty(Gains(before));

        // The gold gift paid while the panel is open gives gift 6 and no ten-draw.
        AndroidJavaObject.AnswerPaidOnce("T0000000000000000003");
        GameRunner.Click("LuckDrawBtn1", 4f);
        Assert.Equal(new List<string> { "8:20000" }, Gains(before));
        Assert.False(Player.RoleIdDic.ContainsKey(3));
        Assert.Null(GameRunner.Active("Item0"));
        GameRunner.AssertNoException();
    }

    [Fact]
    public void WeightedPickFollowsTheTableAndTheTenDrawIsAPurchase()
    {
        GameRunner.Start();
        // The private DataTable is read by reflection, and rows 2 and 3 are overwritten in memory;
        // the assertions below read each entry as id:num:weight.
        Hashtable table = (Hashtable)typeof(IData).GetField("DataTable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LotterySystemData.Instance);
        table["Reward_2"] = "8:10000:0|16:1:1|17:1:1";
        table["Reward_3"] = "8:10000:0|18:3:7|10:3:0";
        // A fixed seed makes the twenty picks repeatable.
        UnityEngine.Random.seed = 7;
        // 2000 diamonds pays for exactly twenty 100-diamond draws, so the balance must end at
        // zero.
        Player.DiamondNum = 2000;
        GameRunner.Click("LuckDraw_Btn");
        Dictionary<int, int> before = Holdings();
        for (int i = 0; i < 20; i++)
        {
            GameRunner.Click("LuckDrawBtn2", 0.1f);
        }
        // Twenty draws of 100 diamonds; both weight-1 rewards come up, never the weight-0 gold.
        Dictionary<int, int> now = Holdings();
        Assert.Equal(0, Player.DiamondNum);
        Assert.Equal(before[8], now[8]);
        Assert.Equal(20, now[16] - before[16] + now[17] - before[17]);
        Assert.True(now[16] > before[16] && now[17] > before[17], (now[16] - before[16]) + " " + (now[17] - before[17]));
        GameRunner.Click("GetReward_Btn");

        // Unpaid, nothing; paid, role 3 in slot 9 and nine draws of row 3 (one non-zero weight).
        before = Holdings();
        GameRunner.Click("LuckDrawBtn3", 2f);
        Assert.Empty(Gains(before));
        Assert.Null(GameRunner.Active("Item9"));
        AndroidJavaObject.AnswerPaidOnce("T0000000000000000004");
        GameRunner.Click("LuckDrawBtn3", 4f);
        // Nine draws of item 18 at 3 each give 27.
        Assert.Equal(new List<string> { "18:27" }, Gains(before));
        Assert.Equal(301, Player.RoleIdDic[3]);
        Assert.Equal(301, Player.curRoleID);
        Assert.Equal("513", GameObject.Find("Item9").GetComponent<Image>().overrideSprite.name);
        Assert.Equal("18", GameObject.Find("Item0").GetComponent<Image>().overrideSprite.name);
        GameRunner.Click("GetReward_Btn");

        // With the role owned, slot 9 gives row 3's fallback, 100 diamonds.
        before = Holdings();
        AndroidJavaObject.AnswerPaidOnce("T0000000000000000005");
        GameRunner.Click("LuckDrawBtn3", 2f);
        Assert.Equal(new List<string> { "9:100", "18:27" }, Gains(before));
        GameRunner.AssertNoException();
    }
}

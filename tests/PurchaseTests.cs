using System.Linq;
using UnityEngine;
using Xunit;
using EnumDataDef;

/// <summary>
/// Jobs 15 and 16: orders through PurchaseManager and the billing stand-in (unpaid unless a test says
/// paid), the gifts GiftManager grants, and the messages the host sends to UICommunicator.
/// </summary>
public class PurchaseTests
{
    private static PlayerData Player
    {
        get { return DataCenter.Instance.PlayerData; }
    }

    // Everything an order or a gift could change in the profile.
    private static string Profile()
    {
        PlayerData p = Player;
        return p.GoldNum + "/" + p.DiamondNum + "/" + p.KeyNum + "/" + p.GameProp.Values.Sum() + "/"
            + p.MaterialsInfo.Values.Sum() + "/" + p.RoleIdDic.Count + "/" + p.Hana + p.Zombill + p.ChongGuan
            + p.WanSheng + p.NovicePacksBug_flag;
    }

    private static void Host(string method, string message)
    {
        GameObject.Find("UICommunicator").SendMessage(method, message);
    }

    // Clicks a buy button: PaymentPanel freezes time while the order waits; the unpaid answer hides it,
    // time runs again and the one panel listening hears that it failed.
    private static void OrderUnpaid(string button, int action)
    {
        int failed = EngineHost.Log.Count(line => line == "Failed");
        GameRunner.Click(button, 0f);
        Assert.Contains("devOrderItem " + action, EngineHost.Log);
        Assert.NotNull(GameRunner.Active("PaymentPanel"));
        Assert.Equal(0f, Time.timeScale);
        EngineHost.Wait(0.2f);
        Assert.Null(GameRunner.Active("PaymentPanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(failed + 1, EngineHost.Log.Count(line => line == "Failed"));
    }

    [Fact]
    public void EachPanelsOrderShowsPaymentAndUnpaidGrantsNothing()
    {
        GameRunner.Start();
        string before = Profile();
        GameRunner.Click("LuckDraw_Btn");
        OrderUnpaid("LuckDrawBtn3", 8);
        GameRunner.Click("Close_Btn");
        Assert.NotNull(GameRunner.Active("MainPanel"));

        // The offers a run pushes; each slides out and hides after its order.
        UI_NAME[] panels = { UI_NAME.ChongGuanPanel, UI_NAME.WanShengPanel, UI_NAME.SprintPanel };
        int[] actions = { 12, 11, 13 };
        for (int i = 0; i < panels.Length; i++)
        {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(panels[i]);
            EngineHost.Wait(0.5f);
            OrderUnpaid("Buy_Btn", actions[i]);
            EngineHost.Wait(0.5f);
            Assert.Null(GameRunner.Active(panels[i].ToString()));
        }

        // The gifts without a panel of their own are orders too.
        SingletonNoMono<GiftManager>.Instance.ShowHanaGift();
        Assert.Contains("devOrderItem 3", EngineHost.Log);
        Assert.NotNull(GameRunner.Active("PaymentPanel"));
        EngineHost.Wait(0.2f);
        Assert.Null(GameRunner.Active("PaymentPanel"));
        Assert.Equal(before, Profile());
        GameRunner.AssertNoException();
    }

    [Fact]
    public void PaidAnswerGrantsTheGiftOnceAndARepeatIsRefused()
    {
        GameRunner.Start();
        PlayerData p = Player;
        int gold = p.GoldNum, diamonds = p.DiamondNum, blood = p.GameProp[2004], energy = p.GameProp[2005], sprint = p.GameProp[2006];
        AndroidJavaObject.AnswerPaidOnce("T0000000000000000001");
        MonoSingleton<PurchaseManager>.Instance.OrderItem(1);
        EngineHost.Wait(0.2f);
        Assert.Null(GameRunner.Active("PaymentPanel"));
        // Gift 2: 9:60|8:6000|2004:2|2005:2|2006:2.
        Assert.Equal(diamonds + 60, p.DiamondNum);
        Assert.Equal(gold + 6000, p.GoldNum);
        Assert.Equal(new[] { blood + 2, energy + 2, sprint + 2 }, new[] { p.GameProp[2004], p.GameProp[2005], p.GameProp[2006] });
        string granted = Profile();

        // The same answer again, and a paid answer for an order never made, are refused.
        string code = MonoSingleton<PurchaseManager>.Instance.GetOrderCode(1);
        Host("OnBillingFinish", code + "@T0000000000000000001");
        Host("OnBillingFinish", MonoSingleton<PurchaseManager>.Instance.GetOrderCode(9) + "@T0000000000000000002");
        Assert.Equal(2, EngineHost.Log.Count(line => line == "Error: Error Bill"));
        // The paid answer was for one order: the next one answers unpaid again.
        MonoSingleton<PurchaseManager>.Instance.OrderItem(1);
        EngineHost.Wait(0.2f);
        Assert.Equal(granted, Profile());

        GameRunner.Restart();
        Assert.Equal(granted, Profile());
        GameRunner.AssertNoException();
    }

    [Fact]
    public void FreeGiftGrantsRow18AndThePushMovesToTheNextOffer()
    {
        GameRunner.Start();
        PlayerData p = Player;
        int gold = p.GoldNum, diamonds = p.DiamondNum;
        SingletonNoMono<GiftManager>.Instance.CheckGiftPush();
        EngineHost.Wait(0.5f);
        GameRunner.Click("Buy_Btn", 1f);
        // Row 18: 8:2000|9:20, and the free gift is marked taken.
        Assert.Equal(gold + 2000, p.GoldNum);
        Assert.Equal(diamonds + 20, p.DiamondNum);
        Assert.True(p.NovicePacksBug_flag);
        Assert.Null(GameRunner.Active("FreeGiftPanel"));
        Assert.NotNull(GameRunner.Active("ChongGuanPanel"));
        GameRunner.Click("Close_Btn", 1f);
        Assert.Null(GameRunner.Active("ChongGuanPanel"));
        SingletonNoMono<GiftManager>.Instance.CheckGiftPush();
        EngineHost.Wait(0.5f);
        Assert.NotNull(GameRunner.Active("WanShengPanel"));

        // Saved: on the next start the push skips the free gift.
        GameRunner.Restart();
        Assert.Equal(gold + 2000, Player.GoldNum);
        Assert.True(Player.NovicePacksBug_flag);
        SingletonNoMono<GiftManager>.Instance.CheckGiftPush();
        EngineHost.Wait(0.5f);
        Assert.Null(GameRunner.Active("FreeGiftPanel"));
        Assert.NotNull(GameRunner.Active("ChongGuanPanel"));
        GameRunner.AssertNoException();
    }

    [Fact]
    public void HostMessagesGrantValidGiftsOnlyAndCloseTheQuitDialog()
    {
        GameRunner.Start();
        int diamonds = Player.DiamondNum, gold = Player.GoldNum, blood = Player.GameProp[2004];
        Host("ActivityGift", "9:5");
        Assert.Equal(diamonds + 5, Player.DiamondNum);
        Host("ActivityGift", "8:300");
        Host("ActivityGift", "2004:3");
        Assert.Equal(gold + 300, Player.GoldNum);
        Assert.Equal(blood + 3, Player.GameProp[2004]);
        string granted = Profile();
        foreach (string wrong in new[] { "x:5", "7:5", "9", "9:5:1", "" })
        {
            Host("ActivityGift", wrong);
        }
        Assert.Equal(granted, Profile());
        GameRunner.Restart();
        Assert.Equal(granted, Profile());

        // The host closes its quit dialog: the quit panel goes and time runs again.
        GameRunner.Key(KeyCode.Escape);
        Assert.NotNull(GameRunner.Active("QuitGameUIPanel"));
        Assert.Equal(0f, Time.timeScale);
        Host("CloseDialog", "");
        Assert.Null(GameRunner.Active("QuitGameUIPanel"));
        Assert.Equal(1f, Time.timeScale);
        GameRunner.AssertNoException();
    }
}

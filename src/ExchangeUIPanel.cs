/*
 * Shows the diamond price, energy amount and used count for the player's next energy exchange,
 * read from player data and the energy tables. Init fills the texts at once and subscribes to
 * player-data changes, and each change refreshes them again. Hide removes that subscription, so
 * every Init should be paired with a Hide.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Language;

public class ExchangeUIPanel : UIBoxBase
{
    public override void Init()
    {
        base.Init();
        RefreshUIData();
        Common.Tool.Message.BindingWatcher.Instance.Watch(BindingDataBase.ClassType.PlayeData, OnUpdatePlayerData);
    }

    void OnUpdatePlayerData(object param)
    {
        // Only a PlayerData payload triggers a refresh; any other payload on the same channel is
        // ignored.
        if (param is PlayerData)
        {
            RefreshUIData();
        }
    }

    void RefreshUIData()
    {
        int curExchangeCount = DataCenter.Instance.PlayerData.BuyPhysicalTime;
        Text diamodText = transform.Find("Price_Txt").GetComponent<Text>();
        // The next exchange is the one after those already made, capped at 8: after 8 exchanges
        // this gives 9, which is held at 8 and priced as the eighth.
        int exchangeTimes = curExchangeCount + 1;
        if (exchangeTimes >= 9)
        {
            exchangeTimes = 8;
        }
        diamodText.text = EnergyData.Instance.ConsumeDiamod(exchangeTimes).ToString();
        Text energyText = transform.Find("EnergyCount_Txt").GetComponent<Text>();
        energyText.text = EnergyData.Instance.GetEnergy(exchangeTimes).ToString();
        Text ExchangeCountText = transform.Find("ExchangeCount_Txt").GetComponent<Text>();
        ExchangeCountText.text = string.Format(UILanguage.ExchangeCount, curExchangeCount, 8);
    }

    public override void Hide()
    {
        base.Hide();
        Common.Tool.Message.BindingWatcher.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, OnUpdatePlayerData);
    }
}

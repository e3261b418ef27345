using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common.Tool.Message;

/// <summary>
/// Grants gifts to the profile and shows the gift offers. A gift's contents are ShopSystemData's
/// PropContent "id:num|id:num": 8 gold, 9 diamonds, 10 keys, 11-34 materials, 2004-2020 props
/// (GameProp), a role id (role number * 100 + 1) gives that role. The gifts sold once mark the
/// profile when granted: 4 Hana, 5 Zombill, 9 WanSheng, 10 ChongGuan, 18 (the free gift)
/// NovicePacksBug_flag. The Hana, ZomBill, gold and diamond gifts have no panel of their own: showing
/// one orders it (PurchaseManager actions 3, 4, 5 and 9, which grant gifts 4, 5, 6 and 7), and the
/// order shows PaymentPanel.
/// </summary>
public class GiftManager : SingletonNoMono<GiftManager>
{
    /// <summary>
    /// The offers CheckGiftPush shows in turn, skipping those bought.
    /// </summary>
    private static readonly EnumDataDef.UI_NAME[] PUSH_GIFTS =
    {
        EnumDataDef.UI_NAME.FreeGiftPanel,
        EnumDataDef.UI_NAME.ChongGuanPanel,
        EnumDataDef.UI_NAME.WanShengPanel
    };

    private int mPushIndex = 0;

    private Transform mPushPanel = null;

    private bool mIsPushWaiting = false;

    public void GetGiftReward(int id)
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;
        switch (id)
        {
            case 4:
                playerData.Hana = true;
                break;
            case 5:
                playerData.Zombill = true;
                break;
            case 9:
                playerData.WanSheng = true;
                break;
            case 10:
                playerData.ChongGuan = true;
                break;
            case 18:
                playerData.NovicePacksBug_flag = true;
                break;
        }
        ProcessRewards(ShopSystemData.Instance.GetPropContent(id));
    }

    /// <summary>
    /// Adds every entry to the profile, saves it, then tells the player-data and gift watchers.
    /// </summary>
    public void ProcessRewards(List<GoodsStruct> goodsList)
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;
        if (null != goodsList)
        {
            for (int i = 0; i < goodsList.Count; i++)
            {
                AddGoods(playerData, goodsList[i].id, goodsList[i].num);
            }
        }
        playerData.SaveConfigData();
        DataCenter.Instance.PlayerData = playerData;
        BindingWatcher.Instance.Notify(BindingDataBase.ClassType.Gift, playerData);
    }

    public void ShowHanaGift()
    {
        MonoSingleton<PurchaseManager>.Instance.OrderItem(3);
    }

    public void ShowZomBillGift()
    {
        MonoSingleton<PurchaseManager>.Instance.OrderItem(4);
    }

    public void ShowJinBiGift()
    {
        MonoSingleton<PurchaseManager>.Instance.OrderItem(5);
    }

    public void ShowZuanShiGift()
    {
        MonoSingleton<PurchaseManager>.Instance.OrderItem(9);
    }

    /// <summary>
    /// Shows the next offer not bought yet, once the offer pushed before it has closed (the gift
    /// panels call this again when they close). The call made after the last one shows nothing and
    /// ends the turn; the next call starts over.
    /// </summary>
    public void CheckGiftPush()
    {
        if (mIsPushWaiting)
        {
            return;
        }
        while (mPushIndex < PUSH_GIFTS.Length && IsBought(PUSH_GIFTS[mPushIndex]))
        {
            mPushIndex++;
        }
        if (mPushIndex >= PUSH_GIFTS.Length)
        {
            mPushIndex = 0;
            return;
        }
        mIsPushWaiting = true;
        GameInterface.Instance.DoCoroutine(PushGift, null);
    }

    private IEnumerator PushGift(ParamTable table)
    {
        while (null != mPushPanel && mPushPanel.gameObject.activeInHierarchy)
        {
            yield return null;
        }
        mIsPushWaiting = false;
        mPushPanel = SingletonNoMono<UIManager_old>.Instance.ShowUI(PUSH_GIFTS[mPushIndex]);
        mPushIndex++;
    }

    private bool IsBought(EnumDataDef.UI_NAME gift)
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;
        switch (gift)
        {
            case EnumDataDef.UI_NAME.FreeGiftPanel:
                return playerData.NovicePacksBug_flag;
            case EnumDataDef.UI_NAME.ChongGuanPanel:
                return playerData.ChongGuan;
            case EnumDataDef.UI_NAME.WanShengPanel:
                return playerData.WanSheng;
        }
        return false;
    }

    private void AddGoods(PlayerData playerData, int id, int num)
    {
        if (8 == id)
        {
            playerData.AddOrMinusGold(EnumDataDef.ValueOperType.ADD, num);
        }
        else if (9 == id)
        {
            playerData.AddOrMinusDiamod(EnumDataDef.ValueOperType.ADD, num);
        }
        else if (10 == id)
        {
            playerData.KeyNum += num;
        }
        else if (playerData.MaterialsInfo.ContainsKey(id))
        {
            playerData.MaterialsInfo[id] += num;
        }
        else if (playerData.GameProp.ContainsKey(id))
        {
            playerData.GameProp[id] += num;
        }
        else if (id % 100 == 1 && playerData.RoleLVInfo.ContainsKey(id / 100))
        {
            if (!playerData.RoleIdDic.ContainsKey(id / 100))
            {
                playerData.RoleIdDic.Add(id / 100, id);
            }
        }
        else
        {
            Debug.LogWarning("Gift item " + id + " is unknown");
        }
    }
}

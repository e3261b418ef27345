/*
 * Holds the shared player data and the battle-space flag. Each setter stores its value, then
 * notifies that type's BindingWatcher listeners with it.
 */
using UnityEngine;
using Common.Tool.Message;

/// <summary>
/// 数据中心：玩家数据、本局数据、战斗空间状态和当前商店类型。
/// 设置 PlayerData 或 IsBattleSpace 会通知对应的监听者。
/// </summary>
public class DataCenter : SingletonNoMono<DataCenter>
{
    private PlayerData mPlayerData;

    private bool mIsBattleSpace;

    public EnumDataDef.ShopType CurShopType;

    public PlayerData PlayerData
    {
        get
        {
            if (mPlayerData == null)
            {
                // Filled from PlayerData.Instance on the first read, which notifies no one.
                mPlayerData = PlayerData.Instance;
            }
            return mPlayerData;
        }
        set
        {
            mPlayerData = value;
            BindingWatcher.Instance.Notify(BindingDataBase.ClassType.PlayeData, mPlayerData);
        }
    }

    public GameData GameData
    {
        get { return GameData.Instance; }
    }

    public bool IsBattleSpace
    {
        get { return mIsBattleSpace; }
        set
        {
            // Notifies on every set, even an unchanged value. BattleSpaceController acts on true
            // only while not in battle.
            mIsBattleSpace = value;
            BindingWatcher.Instance.Notify(BindingDataBase.ClassType.IsBattleSpace, mIsBattleSpace);
        }
    }
}

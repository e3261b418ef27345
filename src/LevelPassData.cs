using UnityEngine;

/// <summary>
/// Singleton over Data/LevelPassData: one row per level. "id:num" cells list items
/// (8 金币, 9 钻石, 10 钥匙, 11-34 素材), several joined by '|'.
/// </summary>
public class LevelPassData : IData
{
    private static LevelPassData instance;
    private LevelPassData()
    {
        InitData("Data/LevelPassData");
    }

    public static LevelPassData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LevelPassData();
            }
            return instance;
        }
    }

    //每日挑战次数
    public int GetChallengeTimes(int id)
    {
        return int.Parse(GetProperty("ChallengeTimes", id));
    }

    //解锁方式 0 直接开放 1 钥匙解锁 2 素材/购买解锁
    public int GetUnlock(int id)
    {
        return int.Parse(GetProperty("Unlock", id));
    }

    //解锁消耗的物品 "id:num|id:num"
    public string GetUnlockConsumptionItem(int id)
    {
        return GetProperty("UnlockConsumptionItem", id);
    }

    //物品不足时解锁消耗的钻石 "9:num"
    public string GetUnlockConsume(int id)
    {
        return GetProperty("UnlockConsume", id);
    }

    //重置挑战次数消耗 "9:num"
    public string GetResetConsume(int id)
    {
        return GetProperty("ResetConsume", id);
    }

    //二星条件 "类型:数量"，类型 1 杀怪 2 收集素材 3 得分
    public string GetSecondCondition(int id)
    {
        return GetProperty("SecondCondition", id);
    }

    //三星条件，格式同二星条件
    public string GetThreeStarCon(int id)
    {
        return GetProperty("ThreeStarCon", id);
    }

    //建议战斗力
    public int GetFrighting(int id)
    {
        return int.Parse(GetProperty("Frighting", id));
    }

    //消耗体力
    public int GetConsumeEnergy(int id)
    {
        return int.Parse(GetProperty("ConsumeEnergy", id));
    }

    //掉落物品 "id:num|id:num"
    public string GetDropItem(int id)
    {
        return GetProperty("DropItem", id);
    }

    //掉下道路扣除的血量
    public int GetHangHarm(int id)
    {
        return int.Parse(GetProperty("HangHarm", id));
    }
}

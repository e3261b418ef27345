using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton over Data/LotterySystemData: one row per draw (1 金币抽, 2 钻石抽, 3 十连抽).
/// Consume "id:num" (blank: paid by purchase), Reward "id:num:weight" joined by '|',
/// Role "roleNo|id:num" (the role, and the reward given instead when it is owned).
/// </summary>
public class LotterySystemData : IData
{
    private static LotterySystemData instance;
    private LotterySystemData()
    {
        InitData("Data/LotterySystemData");
    }

    public static LotterySystemData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LotterySystemData();
            }
            return instance;
        }
    }

    //角色奖励 {角色号, "id:num"}
    public string[] GetRole(int id)
    {
        return GetProperty("Role", id).Split('|');
    }

    //消耗 {id, num}，没有消耗时为 null
    public string[] GetConsume(int id)
    {
        string consume = GetProperty("Consume", id);
        if (string.IsNullOrEmpty(consume))
        {
            return null;
        }
        return consume.Split(':');
    }

    //奖池总权重
    public int GetAllRandom(int id)
    {
        int all = 0;
        List<LuckDrawStruct> rewards = GetLotteryReward(id);
        for (int i = 0; i < rewards.Count; i++)
        {
            all += rewards[i].randNum;
        }
        return all;
    }

    //奖池
    public List<LuckDrawStruct> GetLotteryReward(int id)
    {
        List<LuckDrawStruct> rewards = new List<LuckDrawStruct>();
        string content = GetProperty("Reward", id);
        if (string.IsNullOrEmpty(content))
        {
            return rewards;
        }
        string[] items = content.Split('|');
        for (int i = 0; i < items.Length; i++)
        {
            string[] info = items[i].Split(':');
            LuckDrawStruct reward = new LuckDrawStruct();
            reward.id = int.Parse(info[0]);
            reward.num = int.Parse(info[1]);
            reward.randNum = int.Parse(info[2]);
            rewards.Add(reward);
        }
        return rewards;
    }
}

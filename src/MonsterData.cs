/*
 * Lazily builds one shared reader over the Data/MonsterData table and exposes its columns for a
 * row id. Numeric cells are parsed into int or float on every call.
 */
using UnityEngine;

/// <summary>
/// Singleton over Data/MonsterData: one row per obstacle/monster id.
/// Distances are in world units along the run.
/// </summary>
public class MonsterData : IData
{
    private static MonsterData instance;
    /// <summary>
    /// The constructor is private, so Instance is the only way to create the reader; the table
    /// loads on first access.
    /// </summary>
    private MonsterData()
    {
        InitData("Data/MonsterData");
    }

    public static MonsterData Instance
    {
        get
        {
            // The first access builds the reader and loads the table; later calls return the same
            // object.
            if (instance == null)
            {
                instance = new MonsterData();
            }
            return instance;
        }
    }

    //血量
    public int GetHp(int id)
    {
        // int.Parse throws on a blank or non-numeric cell, so every integer column must be filled
        // for each id that is looked up.
        return int.Parse(GetProperty("Hp", id));
    }

    //接触后对玩家的伤害
    public int GetHurt(int id)
    {
        return int.Parse(GetProperty("Hurt", id));
    }

    //击杀得分
    public int GetKillScore(int id)
    {
        return int.Parse(GetProperty("KillScore", id));
    }

    //击杀回复的血量
    public int GetKillReply(int id)
    {
        return int.Parse(GetProperty("KillReply", id));
    }

    //掉落组
    public int GetDropItem(int id)
    {
        // This returns the number of a drop group, not an item id.
        return int.Parse(GetProperty("DropItem", id));
    }

    //掉落概率（百分比）
    public int GetDropRate(int id)
    {
        // This is a percentage, so 25 means a one-in-four chance.
        return int.Parse(GetProperty("DropRate", id));
    }

    //仇恨值
    public int GetAngry(int id)
    {
        return int.Parse(GetProperty("Angry", id));
    }

    //完美攻击距离
    public float GetAttackPerfectDist(int id)
    {
        // Like the other distances, this is in world units along the run.
        return float.Parse(GetProperty("AttackPerfectDist", id));
    }

    //优秀攻击距离
    public float GetAttackGreatDist(int id)
    {
        return float.Parse(GetProperty("AttackGreatDist", id));
    }

    //怪物开始攻击玩家的距离
    public float GetAttackPlayerDistance(int id)
    {
        return float.Parse(GetProperty("AttackPlayerDistance", id));
    }

    //怪物伤害玩家的距离
    public float GetHurtDist(int id)
    {
        return float.Parse(GetProperty("HurtDist", id));
    }

    //显示完美提示的距离
    public float PerfectTipsDist(int id)
    {
        return float.Parse(GetProperty("PerfectTipsDist", id));
    }
}

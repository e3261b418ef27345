/*
 * Character stats from the table under Data/RoleData, with one instance created on first access.
 * Most getters parse their cell with int.Parse or float.Parse and throw on a blank cell. The
 * upgrade cost getters return 0 for a blank cell, so a role with no such cost can leave it empty.
 * GetRoleSkillAdd combines two columns to give a bonus only for the matching skill type.
 */
using UnityEngine;

public class RoleData : IData
{
    #region 属性
    //不用set  因为IData没virtual  隐式new会犯神经病

    private static RoleData instance;
    private RoleData()
    {
        InitData("Data/RoleData");
    }

    public static RoleData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RoleData();
            }
            return instance;
        }
    }

    public void RefreshData()
    {
        InitData("Data/RoleData");
    }

    //根据ID获取RoleInfo的各个属性

    #region 经验值
    //获取角色等级限制所需要的经验值
    public int GetExperience(int id)
    {
        return int.Parse(GetProperty("Experience", id));
    }
    #endregion

    #region 获取战力
    //获取匹配战力值
    public string GetFightingPower(int id)
    {
        return GetProperty("FightingPower", id);
    }
    #endregion

    //技能加成
    public float GetRoleSkillAdd(int id, int type)
    {
        // Returns SkillAdd only when type equals this role's Skill value; any other type gives 0.
        // Example: Skill 3 with SkillAdd 0.2 returns 0.2 for type 3 and 0 for type 1.
        if (type == Instance.GetSkill(id))
        {
            return Instance.GetSkillAdd(id);
        }
        return 0;
    }

    //预制体名
    public string GetPrefabName(int id)
    {
        return GetProperty("PrefabName", id);
    }

    //获取跳跃能力
    public int GetJumpNum(int id)
    {
        return int.Parse(GetProperty("jump", id));

    }
    //解锁
    public int GetIsUnLock(int id)
    {
        return int.Parse(GetProperty("unLock", id));
    }

    //最大HP
    public int GetmaxHP(int id)
    {
        return int.Parse(GetProperty("maxHP", id));

    }
    //最大MP
    public int GetmaxMP(int id)
    {
        return int.Parse(GetProperty("maxMP", id));
    }
    //耗蓝速度
    public int GetMpDel(int id)
    {
        return int.Parse(GetProperty("MpDel", id));
    }
    //基础攻击
    public int GetCurAttack(int id)
    {
        return int.Parse(GetProperty("CurAttack", id));
    }
    //技能
    public int GetSkill(int id)
    {
        return int.Parse(GetProperty("Skill", id));
    }
    //技能增益
    public float GetSkillAdd(int id)
    {
        return float.Parse(GetProperty("SkillAdd", id));
    }
    //信用加成
    public float GetCredit(int id)
    {
        return float.Parse(GetProperty("Credit", id));
    }

    //升级消耗的钻石 UpgradeDiamonds
    public int GetUpgradeDiamonds(int id)
    {
        // A blank cell means the upgrade costs no diamonds; the same rule holds for gold and both
        // special item columns below.
        string temp = GetProperty("UpgradeDiamonds", id);
        if (string.IsNullOrEmpty(temp))
        {
            return 0;
        }
        return int.Parse(temp);
    }
    //升级消耗的金币 UpgradeGold
    public int GetUpgradeGold(int id)
    {
        string temp = GetProperty("UpgradeGold", id);
        if (string.IsNullOrEmpty(temp))
        {
            return 0;
        }
        return int.Parse(temp);
    }

    //所需要的特殊道具ID UpgradeSpecial
    public int GetUpgradeSpecial(int id)
    {
        string temp = GetProperty("UpgradeSpecial", id);
        if (string.IsNullOrEmpty(temp))
        {
            return 0;
        }
        return int.Parse(temp);
    }
    //所需要的特殊道具数量 UpgradeNum
    public int GetUpgradeNum(int id)
    {
        string temp = GetProperty("UpgradeNum", id);
        if (string.IsNullOrEmpty(temp))
        {
            return 0;
        }
        return int.Parse(temp);
    }
    //升级消耗的特殊道具2ID UpgradeSpecial2
    public int GetUpgradeSpecial2(int id)
    {
        string temp = GetProperty("UpgradeSpecial2", id);
        if (string.IsNullOrEmpty(temp))
        {
            return 0;
        }
        return int.Parse(temp);
    }

    //升级消耗的特殊道具数量 UpgradeNum2
    public int GetUpgradeNum2(int id)
    {
        string temp = GetProperty("UpgradeNum2", id);
        if (string.IsNullOrEmpty(temp))
        {
            return 0;
        }
        return int.Parse(temp);
    }
    #endregion
}

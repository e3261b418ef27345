/*
 * Looks up a role's name and two icon ids in the table under Data/RoleNumberData, with one
 * instance built on first access. The icon getters parse with int.Parse, so a blank or non-numeric
 * cell throws; GetName returns the raw cell.
 */
using UnityEngine;

public class RoleNumberData : IData
{

#region 属性
    //不用set  因为IData没virtual  隐式new会犯神经病

    public static readonly string fileName;

    private static RoleNumberData instance;
    private RoleNumberData()
    {
        InitData("Data/RoleNumberData");
    }

    public static RoleNumberData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RoleNumberData();
            }
            return instance;
        }
    }

    public void RefreshData()
    {
        InitData("Data/RoleNumberData");
    }

    //根据ID获取RoleInfo的各个属性
    public string GetName(int id)
    {
        return GetProperty("Name", id);
    }

    //罗洛头像ID

    public int GetRoloIconId(int id)
    {
        return int.Parse(GetProperty("RoloIconId", id));
    }


    //玩家游戏中头像ID
    public int GetPlayerIconId(int id)
    {
        return int.Parse(GetProperty("PlayerIconId", id));
    }
#endregion
}

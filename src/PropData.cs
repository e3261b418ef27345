/*
 * Item lookups over the table loaded from Data/LevelPropData, held in one instance built on first
 * access. Text columns come back raw from GetProperty. Numeric columns return 0 for a null or
 * empty cell and parse the rest, so an optional column can be left blank without throwing.
 */
using UnityEngine;

public class PropData : IData
{
    private static PropData instance;
    private PropData()
    {
        InitData("Data/LevelPropData");
    }

    public static PropData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PropData();
            }
            return instance;
        }
    }

    public void RefreshData()
    {
        InitData("Data/LevelPropData");
    }

    //获取 Name
    public string GetName(int Id)
    {
        return GetProperty("Name", Id);
    }

    //获取 ModelId
    public string GetModelId(int Id)
    {
        return GetProperty("ModelId", Id);
    }

    //获取 Type
    public string GetType(int Id)
    {
        // Takes an int parameter, so it is an overload beside object.GetType() rather than a
        // replacement for it.
        return GetProperty("Type", Id);
    }


    //获取 介绍
    public string GetTips(int Id)
    {
        return GetProperty("Tips", Id);
    }

    //获取 CD
    public int GetCdTime(int Id)
    {
        // A blank CD cell means 0; a non-numeric value still throws FormatException.
        string cell = GetProperty("CD", Id);
        if (string.IsNullOrEmpty(cell))
        {
            return 0;
        }
        return int.Parse(cell);
    }

    //获取 VanishTime
    public float GetVanishTime(int ID)
    {
        string cell = GetProperty("VanishTime", ID);
        if (string.IsNullOrEmpty(cell))
        {
            return 0;
        }
        // float.Parse uses the current culture, so the decimal separator in the table must match
        // it.
        return float.Parse(cell);
    }

    //获取 Consume
    public string GetConsume(int Id)
    {
        return GetProperty("Consume", Id);
    }

    //获取 Time
    public float GetTime(int Id)
    {
        string cell = GetProperty("Time", Id);
        if (string.IsNullOrEmpty(cell))
        {
            return 0f;
        }
        return float.Parse(cell);
    }

    //获取 GetScore
    public int GetScore(int Id)
    {
        string cell = GetProperty("GetScore", Id);
        if (string.IsNullOrEmpty(cell))
        {
            return 0;
        }
        return int.Parse(cell);
    }

    //获取 GetHp
    public float GetHp(int Id)
    {
        string cell = GetProperty("GetHp", Id);
        if (string.IsNullOrEmpty(cell))
        {
            return 0;
        }
        return float.Parse(cell);
    }

    //获取 GetMp
    public float GetMp(int Id)
    {
        string cell = GetProperty("GetMp", Id);
        if (string.IsNullOrEmpty(cell))
        {
            return 0;
        }
        return float.Parse(cell);
    }

    //获取 GetGold
    public int GetGold(int Id)
    {
        string cell = GetProperty("GetGold", Id);
        if (string.IsNullOrEmpty(cell))
        {
            return 0;
        }
        return int.Parse(cell);
    }
}

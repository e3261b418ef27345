/*
 * Reads the player level table stored under Data/PlayerExpData through the shared IData lookups,
 * and keeps one instance built on first access. Each getter fetches one named column for an id,
 * given as an int or a string, and parses it with int.Parse or double.Parse, so an empty or
 * non-numeric cell throws. RefreshData loads the same resource again.
 */
using UnityEngine;

public class PlayerExpData : IData
{


    private int DataRow;
    private static PlayerExpData instance;
    private PlayerExpData()
    {
        InitData("Data/PlayerExpData");

    }

    public static PlayerExpData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerExpData();
            }
            return instance;
        }
    }

    /// <summary>
    /// Reloads from the same path the constructor uses, so the values can be read again at runtime.
    /// </summary>
    public void RefreshData()
    {
        InitData("Data/PlayerExpData");
    }

    public int GetExp(int Id)
    {
        return int.Parse(GetProperty("Exp", Id));
    }

    public int GetExp(string Id)
    {
        return int.Parse(GetProperty("Exp", Id));
    }

    public int GetCumulativeExp(int Id)
    {
        return int.Parse(GetProperty("CumulativeExp", Id));
    }

    public int GetCumulativeExp(string Id)
    {
        return int.Parse(GetProperty("CumulativeExp", Id));
    }

    public int GetEveryDayExp(int Id)
    {
        return int.Parse(GetProperty("EveryDayExp", Id));
    }

    public int GetEveryDayExp(string Id)
    {
        return int.Parse(GetProperty("EveryDayExp", Id));
    }

    public double GetLevelTime(int Id)
    {
        return double.Parse(GetProperty("LevelTime", Id));
    }

    public double GetLevelTime(string Id)
    {
        return double.Parse(GetProperty("LevelTime", Id));
    }

    public double GetAllTime(int Id)
    {
        return double.Parse(GetProperty("AllTime", Id));
    }

    public double GetAllTime(string Id)
    {
        return double.Parse(GetProperty("AllTime", Id));
    }
}

using UnityEngine;

/// <summary>
/// Singleton over Data/ComboData: the credit for the n-th perfect or great hit in a row (rows 1..n).
/// A streak longer than the table keeps the last row's credit.
/// </summary>
public class ComboData : IData
{
    private static ComboData instance;
    private ComboData()
    {
        InitData("Data/ComboData");
    }

    public static ComboData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ComboData();
            }
            return instance;
        }
    }

    //第 index 次连续完美攻击的加分
    public int GetPrefectPlus(int index)
    {
        return int.Parse(GetProperty("PrefectPlus", ClampIndex(index)));
    }

    //第 index 次连续优秀攻击的加分
    public int GetGreatPlus(int index)
    {
        return int.Parse(GetProperty("GreatPlus", ClampIndex(index)));
    }

    private int ClampIndex(int index)
    {
        return Mathf.Clamp(index, 1, GetDataRow());
    }
}

using UnityEngine;

/// <summary>
/// Singleton over Data/GoodData: the diamond price of one unit of an item (素材 11-34, 钥匙 10).
/// </summary>
public class GoodData : IData
{
    private static GoodData instance;
    private GoodData()
    {
        InitData("Data/GoodData");
    }

    public static GoodData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GoodData();
            }
            return instance;
        }
    }

    //单价（钻石）
    public string GetPrice(int id)
    {
        return GetProperty("Price", id);
    }
}

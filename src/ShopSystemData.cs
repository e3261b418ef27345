/*
 * Reads shop entries from the table under Data/ShopSystemData, with one instance built on first
 * access. Price comes back either parsed as a float or as the raw string. The two content columns
 * are split into GoodsStruct id and count pairs, returning null when the cell is blank or "0".
 */
using UnityEngine;
using System.Collections.Generic;



public class GoodsStruct : AbstractStruct
{
    public GoodsStruct()
    {

    }

    public int id { get; set; }
    public int num { get; set; }
}

public class ShopSystemData : IData
{
    private static ShopSystemData instance;
    private ShopSystemData()
    {
        InitData("Data/ShopSystemData");
    }

    public static ShopSystemData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ShopSystemData();
            }
            return instance;
        }
    }

    public void RefreshData()
    {
        InitData("Data/ShopSystemData");
    }
    //获取购买价格
    public float GetPrice(int Id)
    {
        // Throws on a blank or non-numeric cell; GetPriceString returns the same cell unparsed.
        return float.Parse(GetProperty("Price", Id));
    }
    //获取 购买价格
    public string GetPriceString(int Id)
    {
        return GetProperty("Price", Id);
    }
    //获取道具内容
    public List<GoodsStruct> GetPropContent(int Id)
    {
        string temp = GetProperty("PropContent", Id);
        List<GoodsStruct> Prop = new List<GoodsStruct>();
        // Returns null, not an empty list, so callers must check for null before looping.
        if (string.IsNullOrEmpty(temp) || temp == "0")
        {
            return null;
        }

        // Cell format is id:num pairs separated by '|'. Example: "3:5|7:1" gives two entries, id 3
        // with num 5 and id 7 with num 1. A pair with no ':' throws IndexOutOfRangeException, and
        // a non-integer part throws FormatException.
        string[] dataTempString = temp.Split('|');
        for (int i = 0; i < dataTempString.Length; i++)
        {
            string[] rewardTemp = dataTempString[i].Split(':');

            GoodsStruct Reward = new GoodsStruct
            {
                id = int.Parse(rewardTemp[0]),
                num = int.Parse(rewardTemp[1])
            };
            Prop.Add(Reward);
        }
        return Prop;
    }
    //获取目标语言 PriceLanguage
    public string GetPriceLanguage(int Id)
    {
        return GetProperty("PriceLanguage", Id);
    }
    //获取消耗货币内容
    public List<GoodsStruct> GetMoneycontent(int Id)
    {
        // Parsed exactly like PropContent, including returning null for a blank or "0" cell.
        string temp = GetProperty("Moneycontent", Id);
        List<GoodsStruct> moneyData = new List<GoodsStruct>();
        if (string.IsNullOrEmpty(temp) || temp == "0")
        {
            return null;
        }

        string[] dataTempString = temp.Split('|');
        for (int i = 0; i < dataTempString.Length; i++)
        {
            string[] rewardTemp = dataTempString[i].Split(':');

            GoodsStruct Reward = new GoodsStruct
            {
                id = int.Parse(rewardTemp[0]),
                num = int.Parse(rewardTemp[1])
            };
            moneyData.Add(Reward);
        }
        return moneyData;
    }
}

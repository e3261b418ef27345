/*
 * Reads the drop-group table once, through a lazily made singleton, and turns a row's Content cell
 * into a map of item id to total count.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton over Data/DropItemGroupData: the Content cell lists "itemId:num" pairs joined by '|'.
/// </summary>
public class DropItemGroupData : IData
{
    private static DropItemGroupData instance;
    private DropItemGroupData()
    {
        InitData("Data/DropItemGroupData");
    }

    public static DropItemGroupData Instance
    {
        get
        {
            if (instance == null)
            {
                // The table is loaded on the first Instance call, not when the program starts.
                instance = new DropItemGroupData();
            }
            return instance;
        }
    }

    //掉落物品  Key-物品ID Value-数量，没有配置时为空
    public Dictionary<int, int> GetDropItemDic(int id)
    {
        Dictionary<int, int> dropDic = new Dictionary<int, int>();
        string content = GetProperty("Content", id);
        if (string.IsNullOrEmpty(content))
        {
            return dropDic;
        }
        // Example: Content "1001:2|1002:1|1001:3" yields {1001: 5, 1002: 1}, because a repeated id
        // adds its counts.
        string[] items = content.Split('|');
        for (int i = 0; i < items.Length; i++)
        {
            string[] info = items[i].Split(':');
            // Each piece must hold an id and a count separated by ':'. A piece without ':' makes
            // info[1] out of range, and a non-number throws from int.Parse.
            int itemId = int.Parse(info[0]);
            int num = int.Parse(info[1]);
            if (dropDic.ContainsKey(itemId))
            {
                dropDic[itemId] += num;
            }
            else
            {
                dropDic.Add(itemId, num);
            }
        }
        return dropDic;
    }
}

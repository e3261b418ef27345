/*
 * Reads the Content column of the table under Data/RoadGroupData by id, through one instance
 * created on first access; RefreshData reloads the same resource.
 */
using UnityEngine;

public class RoadGroupData : IData
{
    private static RoadGroupData instance;
    private RoadGroupData()
    {
        InitData("Data/RoadGroupData");
    }

    public static RoadGroupData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RoadGroupData();
            }
            return instance;
        }
    }

    public void RefreshData()
    {
        InitData("Data/RoadGroupData");
    }

    //获取 内容
    public string GetContent(int Id)
    {
        return GetProperty("Content", Id);
    }

}

/*
 * Reads the Content column of the table under Data/SectionData by id, through one instance created
 * on first access; RefreshData reloads it.
 */
using UnityEngine;


public class SectionData : IData
{
    private static SectionData instance;
    private SectionData()
    {
        InitData("Data/SectionData");
    }

    public static SectionData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SectionData();
            }
            return instance;
        }
    }

    public void RefreshData()
    {
        InitData("Data/SectionData");
    }

    //获取 内容
    public string GetContent(int Id)
    {
        return GetProperty("Content", Id);
    }

}

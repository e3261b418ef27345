/*
 * Base for configuration records with an integer id; GetDataMap builds the id-to-record map for a
 * record type, empty when the type has no fileName field, otherwise built by the game data
 * controller from the named file.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using System.Reflection;
using System.Diagnostics;

public abstract class ConfigData
{
    protected ConfigData()
    {

    }

    /// <summary>
    /// 编号
    /// </summary>
    public int id { get; protected set; }
    
    protected static Dictionary<int, T> GetDataMap<T>()
    {
        Dictionary<int, T> dataMap = null;
        Stopwatch sw = new Stopwatch();
        sw.Start();
        Type type = typeof(T);
        // The lookup finds only public fields, and the value is read with a null target, so
        // fileName must be static.
        FieldInfo fileNameField = type.GetField("fileName");
        bool isPreloadData = (fileNameField == null);
        if (isPreloadData)
        {
            dataMap = new Dictionary<int, T>();
        }
        else
        {

            string fileName = fileNameField.GetValue(null) as string;
            object mapObject = GameDataControler.Instance.FormatData(fileName, typeof(Dictionary<int, T>), type);
            dataMap = mapObject as Dictionary<int, T>;
        }
        sw.Stop();

        return dataMap;
    }
}

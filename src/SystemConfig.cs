/*
 * Loads one LocalSetting from a JSON file under persistentDataPath when it is first needed, and
 * writes it back on SaveConfig.
 */
using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// 本地存档：LocalSetting 以 JSON 保存在 Application.persistentDataPath 下。
/// 没有存档时是一个新的 LocalSetting（新玩家）。
/// </summary>
public class SystemConfig
{
    private const string FILE_NAME = "LocalSetting.json";

    private static LocalSetting mInstance;

    private static JsonSerializerOptions mOptions = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

    public static LocalSetting Instance
    {
        get
        {
            if (mInstance == null)
            {
                LoadConfig();
            }
            return mInstance;
        }
    }

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, FILE_NAME); }
    }

    public static void LoadConfig()
    {
        // Clearing first means a failed read ends in a fresh setting rather than in the previous
        // instance.
        mInstance = null;
        if (File.Exists(FilePath))
        {
            try
            {
                mInstance = JsonSerializer.Deserialize<LocalSetting>(File.ReadAllText(FilePath), mOptions);
            }
            catch (JsonException e)
            {
                // A corrupt file is only logged here; the next SaveConfig overwrites it with the
                // fresh setting.
                Debug.LogError("存档损坏，重新开始: " + e.Message);
            }
        }
        // This also covers a file whose content deserializes to null, such as the JSON literal
        // null.
        if (mInstance == null)
        {
            mInstance = new LocalSetting();
        }
    }

    public static void SaveConfig()
    {
        // CreateDirectory does nothing when the folder already exists.
        Directory.CreateDirectory(Application.persistentDataPath);
        // Reading Instance loads the setting first if it is not loaded yet.
        File.WriteAllText(FilePath, JsonSerializer.Serialize(Instance, mOptions));
    }
}

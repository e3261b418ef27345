/*
 * Loads a CSV table from Resources and builds one object per data row with reflection, setting
 * each member named in the header row from that row's cell. The caller's mapType decides the
 * dictionary made, and rows are stored under their id column. A missing file or empty text gives
 * an empty map.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads a config table (a CSV TextAsset under Resources: header row of member names, one object
/// a row) into a dictionary of objects keyed by their "id" column.
/// </summary>
public class GameDataControler : SingletonNoMono<GameDataControler>
{
    public object FormatData(string fileName, Type mapType, Type type)
    {
        IDictionary map = (IDictionary)Activator.CreateInstance(mapType);
        TextAsset textAsset = Resources.Load(fileName, typeof(TextAsset)) as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError("配置表不存在: " + fileName);
            return map;
        }
        // Splitting on both CR and LF with empty entries removed drops blank lines, so rows count
        // only non-empty lines.
        string[] lines = textAsset.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        if (lines.Length == 0)
        {
            return map;
        }
        string[] header = lines[0].Split(',');
        for (int i = 1; i < lines.Length; i++)
        {
            // Cells are split on every comma, so a cell cannot hold a comma. When a row has fewer
            // cells than headers, the extra members keep their defaults.
            string[] cells = lines[i].Split(',');
            // Passing true allows a non-public parameterless constructor, so row types can keep
            // theirs private.
            object item = Activator.CreateInstance(type, true);
            int id = 0;
            for (int k = 0; k < header.Length && k < cells.Length; k++)
            {
                string name = header[k].Trim();
                if (name == "id")
                {
                    id = int.Parse(cells[k]);
                }
                SetMember(type, item, name, cells[k]);
            }
            // A row without an id column is stored under key 0, and a later row with the same id
            // replaces the earlier one.
            map[id] = item;
        }
        return map;
    }

    //由派生类向基类查找同名的字段或属性（派生类的同名成员优先）
    private void SetMember(Type type, object item, string name, string value)
    {
        // DeclaredOnly limits each lookup to one class, so the loop walks from the row type up
        // through its bases and the nearest match wins; a writable property is tried before a
        // field of the same name.
        BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        for (Type t = type; t != null; t = t.BaseType)
        {
            PropertyInfo property = t.GetProperty(name, flags);
            if (property != null && property.CanWrite)
            {
                // InvariantCulture makes "1.5" parse the same under every device locale. A header
                // that names no member is skipped without error.
                property.SetValue(item, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture), null);
                return;
            }
            FieldInfo field = t.GetField(name, flags);
            if (field != null)
            {
                field.SetValue(item, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                return;
            }
        }
    }
}

using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The fifth field of an ItemGroupData record: "name:value" pairs joined by ';', each setting the
/// public field or property of that name on the first behaviour of the item that has it
/// (e.g. "id:102;isMovingObstacle:true"). An empty string changes nothing.
/// </summary>
public class ItemOtherInfo : SingletonNoMono<ItemOtherInfo>
{
    public void SetOtherInfoOfTrans(Transform trans, string otherInfo)
    {
        if (string.IsNullOrEmpty(otherInfo))
        {
            return;
        }
        MonoBehaviour[] behaviours = trans.GetComponents<MonoBehaviour>();
        string[] infos = otherInfo.Split(';');
        for (int i = 0; i < infos.Length; i++)
        {
            string[] pair = infos[i].Split(':');
            if (pair.Length != 2 || !SetValue(behaviours, pair[0].Trim(), pair[1].Trim()))
            {
                Debug.LogError("ItemOtherInfo: " + trans.name + " 无法设置 " + infos[i]);
            }
        }
    }

    private bool SetValue(MonoBehaviour[] behaviours, string name, string value)
    {
        for (int i = 0; i < behaviours.Length; i++)
        {
            Type type = behaviours[i].GetType();
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
            {
                field.SetValue(behaviours[i], Parse(field.FieldType, value));
                return true;
            }
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanWrite)
            {
                property.SetValue(behaviours[i], Parse(property.PropertyType, value), null);
                return true;
            }
        }
        return false;
    }

    private object Parse(Type type, string value)
    {
        if (type.IsEnum)
        {
            return Enum.Parse(type, value);
        }
        return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
    }
}

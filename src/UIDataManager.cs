/*
 * Applies in-game item and prop effects, and reads or changes the player's stored goods. UseProp
 * and UseBigProp act on the running game through PlayerController, GameData and UIGamePanel.
 * AddPlayerGood reads DataCenter.Instance.PlayerData, changes it, and assigns it back once at the
 * end. GetPlayerGoodCount only reads that data.
 */
using UnityEngine;

public class UIDataManager : SingletonNoMono<UIDataManager>
{
    /// <summary>
    /// Only Magnet and Sprint have an effect; any other item type does nothing. Magnet passes a
    /// fixed 10 and plays an effect at the character's position. Sprint uses the dash multiplier
    /// and dash time from game data.
    /// </summary>
    public void UseProp(ItemType it)
    {
        switch (it)
        {
            case ItemType.Magnet:
                PlayerController.Instance.Magnet(10);
                ItemEffect.Instance.PlayItemEffect(PlayerController.Instance.character.transform.position);
                break;
            case ItemType.Sprint:
                PlayerController.Instance.Sprint(DataCenter.Instance.GameData.dashRunSpeedMulti, DataCenter.Instance.GameData.dashTime);
                break;
        }
    }

    public void UseBigProp(EnumDataDef.PropType propType)
    {
        // The enum value is also the id looked up in PropData. Prop types other than the three
        // handled here do nothing.
        int propId = 0;
        switch (propType)
        {
            case EnumDataDef.PropType.Blood:
            {
                propId = (int)propType;
                float buffHp = PropData.Instance.GetHp(propId);
                // The buff is a percentage of the current maximum: with maxHP 200 and buff 25,
                // curHP and maxHP each rise by 50. curHP is raised first so both lines use the old
                // maximum; in the other order curHP would gain 62 from 250.
                GameData.Instance.curHP += (int)(GameData.Instance.maxHP * buffHp / 100);
                GameData.Instance.maxHP += (int)(GameData.Instance.maxHP * buffHp / 100);
                UIGamePanel.instance.HPUIChange();
                break;
            }
            case EnumDataDef.PropType.MpProp:
            {
                propId = (int)propType;
                float buffMp = PropData.Instance.GetMp(propId);
                GameData.Instance.curMP += (int)(GameData.Instance.maxMP * buffMp / 100);
                GameData.Instance.maxMP += (int)(GameData.Instance.maxMP * buffMp / 100);
                UIGamePanel.instance.MPUIChange();
                break;
            }
            case EnumDataDef.PropType.Sprint1K:
            {
                propId = (int)propType;
                float buffSprint = PropData.Instance.GetTime(propId);
                // The sprint length comes from PropData, not from the default dash time that
                // UseProp uses.
                PlayerController.Instance.Sprint(DataCenter.Instance.GameData.dashRunSpeedMulti, buffSprint);
                break;
            }
        }
    }

    /// <summary>
    /// Returns false only when the Material or Role entry for type is missing. Diamond and Gold add
    /// value with no limit. Key is clamped at zero, so 3 keys minus 5 gives 0. Prop changes nothing
    /// but still reports success.
    /// </summary>
    public bool AddPlayerGood(EnumDataDef.GoodItemType git, int value, int type = 0)
    {
        bool isSucc = true;
        PlayerData pData = DataCenter.Instance.PlayerData;
        switch (git)
        {
            case EnumDataDef.GoodItemType.Diamond:
                pData.DiamondNum += value;
                break;
            case EnumDataDef.GoodItemType.Gold:
                pData.GoldNum += value;
                break;
            case EnumDataDef.GoodItemType.Key:
                pData.KeyNum = Mathf.Max(0, pData.KeyNum + value);
                break;
            case EnumDataDef.GoodItemType.Material:
                if (pData.MaterialsInfo.ContainsKey(type))
                {
                    // Material counts are clamped at zero as well: 2 minus 5 stores 0, not -3.
                    if (pData.MaterialsInfo[type] + value <= 0)
                    {
                        pData.MaterialsInfo[type] = 0;
                    }
                    else
                    {
                        pData.MaterialsInfo[type] += value;
                    }
                }
                else
                {
                    isSucc = false;
                }
                break;
            case EnumDataDef.GoodItemType.Prop:
                break;
            case EnumDataDef.GoodItemType.Role:
                if (pData.RoleLVInfo.ContainsKey(type))
                {
                    pData.RoleLVInfo[type] += value;
                }
                else
                {
                    isSucc = false;
                }
                break;
        }
        // PlayerData is written back even after a failed lookup or a type that changed nothing.
        DataCenter.Instance.PlayerData = pData;
        return isSucc;
    }

    public int GetPlayerGoodCount(EnumDataDef.GoodItemType git, int type = 0)
    {
        // -1 means no count is available. It is returned for Prop, Role, a missing material, or
        // any type the switch does not handle.
        int count = -1;
        PlayerData pData = DataCenter.Instance.PlayerData;
        switch (git)
        {
            case EnumDataDef.GoodItemType.Diamond:
                count = pData.DiamondNum;
                break;
            case EnumDataDef.GoodItemType.Gold:
                count = pData.GoldNum;
                break;
            case EnumDataDef.GoodItemType.Key:
                count = pData.KeyNum;
                break;
            case EnumDataDef.GoodItemType.Material:
                if (pData.MaterialsInfo.ContainsKey(type))
                {
                    count = pData.MaterialsInfo[type];
                }
                break;
            case EnumDataDef.GoodItemType.Prop:
                break;
            case EnumDataDef.GoodItemType.Role:
                break;
        }
        return count;
    }
}

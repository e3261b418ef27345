/*
 * Applies configured per-id values to the running GameData. A monster id subtracts its hurt from
 * HP, which stops at zero. A prop id adds score and gold scaled by curMulti, and adds HP and MP
 * capped at their maxima. Id 0 does nothing in either method.
 */
using UnityEngine;

public class DataCalculate : MonoSingleton<DataCalculate>
{

    ///在数据中心单独开一个数据处，用来记录游戏时中各种道具和敌人的数值，游戏结束时统一刷新到游戏累积总数据中，比如能量，分数，金钱

    public override void Init()
    {
        base.Init();
    }
    /// <summary>
    /// 敌人与玩家角色相碰时扣除玩家血量
    /// </summary>
    /// <param name="Id">当前敌人的id 查找属性</param>
    public void AddValueByMonsterID(int Id)
    {
        if(Id == 0){ //不是怪物 返回
            return;    
        }
        //从游戏数据配置表中获取敌人配置属性
        int hurt = MonsterData.Instance.GetHurt(Id);
        // HP stops at 0 instead of going negative: curHP 5 with hurt 8 ends at 0.
        GameData.Instance.curHP -= hurt;
        if (GameData.Instance.curHP<=0)
        {
            GameData.Instance.curHP = 0;
        }
        
    }
   
    /// <summary>
    ///  当抓住道具的时候，对道具属性进行计算
    /// </summary>
    /// <param name="Id">道具ID</param>
    public void AddValueByPropID(int Id)
    {
        if (Id == 0){ //道具木有 返回

            return;
        }

        //分数获得
        int score = PropData.Instance.GetScore(Id);
        //血量增加
        float addHp = PropData.Instance.GetHp(Id);

        float addMp = PropData.Instance.GetMp(Id);
        int addGold = PropData.Instance.GetGold(Id);

        // Score and gold are multiplied by curMulti, so score 10 with multiplier 2 adds 20 credit.
        GameData.Instance.curCredit += score * GameData.Instance.curMulti;

        // HP is capped at maxHP: curHP 90, addHp 20 and maxHP 100 give 100, not 110. MP follows
        // the same rule.
        if (GameData.Instance.curHP + addHp <= GameData.Instance.maxHP)
        {
            GameData.Instance.curHP += addHp;
        }
        else
        {
            GameData.Instance.curHP = GameData.Instance.maxHP;
        }

        if (GameData.Instance.curMP + addMp <= GameData.Instance.maxMP)
        {
            GameData.Instance.curMP += addMp;
        }
        else
        {
            GameData.Instance.curMP = GameData.Instance.maxMP;
        }

        GameData.Instance.curCoinValue += addGold * GameData.Instance.curMulti;
        if (Id >= 11 && Id <= 34) //Material
        {
            // Ids 11 to 34 also count toward this run's materials, so GameTempMaterials must hold
            // index 34.
            PlayerData.Instance.GameTempMaterials[Id]++;
        }
        
    }
}

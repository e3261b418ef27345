/*
 * Base for obstacles: holds their configured stats and active flag, with empty virtual hooks for
 * animations and collider zones that subclasses override. Init shows the obstacle and all its
 * children again and fetches the ItemsPool, which PlayDeadAnimation needs for drops. GetItem
 * tweens the obstacle away when the player is shielded, or attacking and isCanBeAttack is set.
 * PlayDeadAnimation deactivates it, adds its kill score and in battle space may drop a gem.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;
using DG.Tweening;
/// <summary>
/// 障碍物
/// </summary>
public class ObstacleBase :  ItemBase {

    /// <summary>
    /// Cleared by PlayDeadAnimation and set again by Init. AttackEffectTrigger skips obstacles with
    /// this cleared.
    /// </summary>
    public bool isActive = true;  //当前障碍物是否可用

    public bool isCanBeAttack = true;    //当前障碍物是否可以被攻击  /用于标记一些食物是地精移动的还是不可移动的道具类

    //值由数据表获得，暂时弄几个常用的
    /// <summary>
    /// 障碍物最大血量
    /// </summary>
    public int maxHP;
    /// <summary>
    /// 当前障碍物的血量
    /// </summary>
    public int curHP;

    /// <summary>
    /// 接触后的伤害
    /// </summary>
    public int hurt;

    /// <summary>
    /// 击杀奖励分数
    /// </summary>
    public int killScore;

    /// <summary>
    /// 击杀回复能量
    /// </summary>
    public int killReply;

    /// <summary>
    /// 对应掉落组
    /// </summary>
    public int itemGroupConfig;

    /// <summary>
    /// 死亡后掉落道具概率
    /// </summary>
    public int dropDrobability;

    /// <summary>
    /// 仇恨值
    /// </summary>
    public int angry;

    /// <summary>
    /// 是否为能造成伤害的敌人  用于处理无敌状态
    /// </summary>
    public bool isCanAttack;

    public bool isMovingObstacle = false;


    protected SpawnPool itemPool;

    public Animation ObsAnimation;
    public override void Init()
    {
        isActive = true;
        // Every child is shown again, so a reused obstacle starts fully visible.
        int count = transform.childCount;
        for (int i = 0; i < count; i++) //显示所有子模型
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }

        itemPool = PoolManager.Pools["ItemsPool"];
    }
    public virtual void PlayReadyItemAnimation(){

    }

    public virtual void ItemBeAttack(){
    }

    public virtual void GetOutsideCollider()
    {
    }
    public virtual void GetPrefectCollider()
    {
    }
    public virtual void GetGreatCollider()
    {
    }

    /// <summary>
    /// 接触被抓住的
    /// </summary>
    public override void GetItem()
    {
        // The shield check comes first and moves any obstacle. An attack moves only obstacles with
        // isCanBeAttack. Otherwise nothing happens here, and subclasses add their own effects.
        if (PlayerController.Instance.isShield)
        {
            // Tweens the obstacle 10 units right and 10 up over 1.2 seconds.
            transform.DOMove(transform.position + new Vector3(10f, 10f, 0f), 1.2f);
        }
        else if (PlayerController.Instance.isAttacking && isCanBeAttack)
        {
            transform.DOMove(transform.position + new Vector3(10f, 10f, 0f), 1.2f);
        }
        else
        {

        }

    }
    /// <summary>
    /// 障碍物跑动动画
    /// </summary>
    public virtual void PlayRunAnimation()
    {
    }
    /// <summary>
    /// 障碍物停止动画
    /// </summary>
    public virtual void PlayStopRunAnimation()
    {

    }
    public virtual void PlayDeadAnimation()
    {
        isActive = false;

       // Kill score is looked up with this obstacle's id.
       int scoreGain = MonsterData.Instance.GetKillScore(id);
        // Kill score goes to battleSpaceCredit in battle space and to curCredit otherwise.
        if (DataCenter.Instance.IsBattleSpace)
        {
            int dropRate = MonsterData.Instance.GetDropRate(id);
            // Int Range(1, 101) gives 1..100. With dropRate 30, the gem drops on 30 of the 100
            // values, and a dropRate of 0 never drops.
            int rand = UnityEngine.Random.Range(1, 101);
            int itemId = MonsterData.Instance.GetDropItem(id);
            Dictionary<int, int> itemDic = DropItemGroupData.Instance.GetDropItemDic(id);
            if (rand <= dropRate)
            {
                Transform trans = itemPool.Spawn("DiamondsProp");
                trans.SetParent(transform.parent);
                // The gem appears 10 units right of the obstacle in the shared parent's space,
                // then flies to the player's current model over 2 seconds.
                trans.localPosition = transform.localPosition+new Vector3(10,0,0);
                trans.localRotation = Quaternion.identity;
                trans.GetComponent<PropsBase>().isUseAbsorbing = true;
                trans.GetComponent<PropsBase>().UseAbsorbAnim(PlayerController.Instance.GetCurModelCharater().transform, 2f);
            }
            GameData.Instance.battleSpaceCredit += scoreGain;

        }
        else
        {
            GameData.Instance.curCredit += scoreGain;
        }

    }

    /// <summary>
    /// 判断角色自上而下的攻击是否在攻击有效距离范围内
    /// </summary>
    /// <param name="charaPos"></param>
    /// <returns></returns>
    public bool EqualAttackRange(Vector3 charaPos, string rangeContent)
    {

        // rangeContent must be two numbers joined by '-'. For example, "2-5" accepts an obstacle 2
        // to 5 units right of the character, inclusive. A missing part or a bad number throws.
        string[] strs = rangeContent.Split('-');
        float rangeLow = float.Parse(strs[0]);
        float rangeHight = float.Parse(strs[1]);
        float offsetX = transform.position.x - charaPos.x;
        if (offsetX >= rangeLow && offsetX <= rangeHight)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 一些特殊障碍物会再次播放受击动画
    /// </summary>
    public virtual void PlayAttackOtherAnimation()
    {

    }

    public virtual void BeAttackedAnimation()
    {
        // Needs ObsAnimation assigned and a clip named behit.
        ObsAnimation.Play("behit");
    }
}

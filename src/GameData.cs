/*
 * Holds one run's changing numbers in a lazily made singleton: health and energy, score, coins,
 * distance, speeds, gravity and per-run counters. Reset fills them from the current role's table
 * row and from fixed defaults. The constructor calls it, and GameController.Awake calls it again
 * on the GameData held by DataCenter before overwriting the run speeds from GlobalData. Other code
 * reads and writes the public fields directly.
 */
using UnityEngine;

/// <summary>
/// 一局游戏的数值：血量、能量、得分、金币、距离、速度、重力和本局的拾取/击杀统计。
/// Reset 按当前角色（RoleData）给出开局数值，新的一局开始前调用。
/// </summary>
public class GameData
{
    private static GameData instance;

    public float curHP;
    public float maxHP;
    public float curMP;
    public float maxMP;

    //本局得分（UIGamePanel 读 CurCredit，两者是同一个值）
    public int curCredit;
    //本局金币
    public int curCoinValue;
    //得分和金币倍数
    public int curMulti;
    //跑动距离
    public int distance;

    public bool IsPause;
    public bool IsWin;

    //速度
    public float origRunSpeed;
    public float curRunSpeed;
    public float tempRunSpeed;
    public float slideRunSpeed;
    public float jumpRunSpeedMulti;
    public float dashRunSpeedMulti;
    public float dashTime;

    //重力
    public float curGraity;
    public float originGraity;

    //战斗空间得分
    public int battleSpaceCredit;
    //攻击命中时与怪物的距离，越小越好（Perfect/Great 判定）
    public float AttackDistance;
    public EnumDataDef.DamageType DamageType;
    public EnumDataDef.AttackDamageType AttackDamageType;

    //本局统计
    public int curBeHitSpikyNum;
    public int curMagnetNum;
    public int curShieldNum;
    public int curSprintNum;
    public int curBadgeNum;
    public int curBiggerNum;
    public int curKillBoneSkullNum;
    public int curKillBombSkullNum;

    /// <summary>
    /// Private, so outside code reaches the shared object through Instance; building it already
    /// reads PlayerData and the role table through Reset.
    /// </summary>
    private GameData()
    {
        Reset();
    }

    public static GameData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameData();
            }
            return instance;
        }
    }

    /// <summary>
    /// A read-only view of curCredit for panels; writes go to the field.
    /// </summary>
    public int CurCredit
    {
        get { return curCredit; }
    }

    /// <summary>
    /// 开局数值：血量和能量取当前角色的上限，其余清零或取默认值
    /// </summary>
    public void Reset()
    {
        int roleId = DataCenter.Instance.PlayerData.curRoleID;
        // A curRoleID of 0 falls back to 101, the ID of role number 1 (1 * 100 + 1).
        if (roleId == 0)
        {
            roleId = 101;
        }
        maxHP = RoleData.Instance.GetmaxHP(roleId);
        // A run starts at full health and full energy.
        curHP = maxHP;
        maxMP = RoleData.Instance.GetmaxMP(roleId);
        curMP = maxMP;

        curCredit = 0;
        curCoinValue = 0;
        curMulti = 1;
        distance = 0;
        IsPause = false;
        IsWin = false;

        // GameController.Awake replaces origRunSpeed, curRunSpeed and tempRunSpeed right after
        // this with GlobalData's value.
        origRunSpeed = 300f;
        curRunSpeed = origRunSpeed;
        tempRunSpeed = origRunSpeed;
        slideRunSpeed = 360f;
        jumpRunSpeedMulti = 1.2f;
        dashRunSpeedMulti = 2f;
        dashTime = 3f;
        originGraity = 40f;
        curGraity = originGraity;

        battleSpaceCredit = 0;
        AttackDistance = 0;

        curBeHitSpikyNum = 0;
        curMagnetNum = 0;
        curShieldNum = 0;
        curSprintNum = 0;
        curBadgeNum = 0;
        curBiggerNum = 0;
        curKillBoneSkullNum = 0;
        curKillBombSkullNum = 0;
    }

    /// <summary>
    /// 本局击杀总数
    /// </summary>
    public int CountAllKill()
    {
        // Only the two skull counters are added; GameController's star condition type 1 compares
        // this total with its target.
        return curKillBoneSkullNum + curKillBombSkullNum;
    }

    /// <summary>
    /// 增减能量，结果限制在 0 到 maxMP 之间
    /// </summary>
    public void AddOrMinusMP(EnumDataDef.ValueOperType type, int num)
    {
        if (type == EnumDataDef.ValueOperType.ADD)
        {
            // Example: with curMP 90 and maxMP 100, ADD 30 gives 100. Minus 120 from 90 gives 0,
            // never a negative value.
            curMP = Mathf.Min(curMP + num, maxMP);
        }
        else
        {
            curMP = Mathf.Max(curMP - num, 0);
        }
    }
}

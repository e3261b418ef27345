/*
 * Holds the player's live save state in one shared instance, created on first access to Instance.
 * LoadConfigData runs first: it calls SystemConfig.LoadConfig, copies the stored values into these
 * properties, works out offline stamina, and resets the daily challenge counts when the day has
 * changed. It also resizes the pass table to match LevelPassData. Gameplay code then changes the
 * values directly or through the spend helpers, which show an alert instead of charging when the
 * balance is short. SaveConfigData copies everything back to SystemConfig and persists it;
 * ReInitPlayerData overwrites the state with fixed starting values and saves at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

public class PlayerData
{
    /// <summary>
    /// Backing store for Instance; stays null until the first read of Instance builds it.
    /// </summary>
    private static PlayerData instance = null;
    #region 二级属性

    public int maxRoleLevel; //角色最大等级

    public int SelecCorrect { get; set; } //选择修正角色
    public Dictionary<int, int> RoleIdDic{ get; set; } //已拥有的角色 Key-角色号 Value-初始角色ID
    public Dictionary<int ,int> RoleLVInfo { get; set; } //角色等级
    public int curRoleID { get; set; }

    public int Credit { get; set; }

    //最大信用
    public int maxCredit { get; set; }

    //系统设置标志
    public int SetSystemFlag { get; set; }

    public string FreeDrawTime { get; set; }

    /// <summary>
    /// Assigned only by LoadConfigData and AddOrMinusPhysics; SaveConfigData does not write it, so
    /// every load computes it again from lastOfflineTime.
    /// </summary>
    public DateTime PhysicalTime { get; set; }

    private int _PhysicalNum;

    public int PhysicalNum
    {
        get { return _PhysicalNum; }
        set { _PhysicalNum = value; }
    }

    public int GoldNum { get; set; }

    public int DiamondNum { get; set; }

    public Dictionary<int, int> PropInfo { get; set; }

    public int Magnet { get; set; }

    public int Sprint { get; set; }

    public Dictionary<int, int> GameProp { get; set; }

    public int BuyPhysicalTime { get; set; }

    public int KeyNum { get; set; }

    public int maxMaterial;

    public Dictionary<int, int> MaterialsInfo { get; set; }

    public int curGameLevel;

    public int maxPass;

    public int curUnlockPass { get; set; }

    /// <summary>
    /// Keys run from 1 to maxPass; LoadConfigData and ReInitPlayerData fill every id that has no
    /// stored entry with -1.
    /// </summary>
    public Dictionary<int, int> PassInfo { get; set; } //{id,-1}

    public int PerfectAttackCount { get; set; }

    public bool ShouChong { get; set; }
    public bool XianShi { get; set; }
    public bool ChongGuan { get; set; }
    public bool WanSheng { get; set; }
    public bool Zombill { get; set; }
    public bool Hana { get; set; }
    public bool FinishTutorial { get; set; }
    public Dictionary<int, int> ChallengeTimesInfo { get; set; } 
    public int lastoffDay { get; set; }
    public int lastoffYear { get; set; }

    public string lastScreen { get; set; }
    /// <summary>
    /// Recreated empty on every load and not copied by SaveConfigData, so its contents last only
    /// for the session.
    /// </summary>
    public Dictionary<int, int> GameTempMaterials { get; set; }

    public bool NovicePacksBug_flag { get; set; }
    #endregion

    public bool isIint;

    public bool VictoryPanel_flag;

    /// <summary>
    /// Starts at Classic for every new instance; it is not loaded or saved.
    /// </summary>
    public EnumDataDef.GameMode curGameMode = EnumDataDef.GameMode.Classic;

    /// <summary>
    /// isIint is an instance field, so it is false on every new object and each construction runs
    /// LoadConfigData.
    /// </summary>
    public PlayerData()//初始化
    {
        if(!isIint){
            isIint = true;
            LoadConfigData();
        }
    }

    public static PlayerData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerData();
            }
            return instance;
        }
    }

    #region 一级属性
    public string Name { get; set; }

    public int Gender { get; set; }

    public int Vip { get; set; }

    public int Level { get; set; }


    public int Exp { get; set; }
    public string lastOfflineTime { get; set; }
    #endregion

    //加载玩家数据
    public void LoadConfigData()
    {
        // Must come first, so that every later read of SystemConfig.Instance sees the stored
        // values.
        SystemConfig.LoadConfig();
        lastScreen = string.Empty;
        lastoffDay = SystemConfig.Instance.lastoffDay;
        lastoffYear = SystemConfig.Instance.lastoffYear;
        GameTempMaterials = new Dictionary<int, int>();


        // Resets when today's day of year is past the stored one, or the year is later. Example:
        // stored day 365, today is day 1 of the next year; the day test fails, but the year test
        // triggers the reset.
        if (DateTime.Now.DayOfYear>lastoffDay || DateTime.Now.Year>lastoffYear)
        {
            ChallengeTimesInfo = new Dictionary<int, int>();
            ChallengeTimesInfo.Clear();
            // Counts come fresh from LevelPassData for pass ids 1 through GetDataRow(), replacing
            // whatever was stored.
            for (int i = 1; i <= LevelPassData.Instance.GetDataRow(); i++)
            {
                ChallengeTimesInfo.Add(i, LevelPassData.Instance.GetChallengeTimes(i));
            }
        }
        else
        {
            // The dictionary is the same object SystemConfig holds, so later changes here also
            // show up in SystemConfig before any save.
            ChallengeTimesInfo = SystemConfig.Instance.ChallengeTimesInfo;
        }



        Name = SystemConfig.Instance.Name;
        Level = SystemConfig.Instance.Level;
        Exp = SystemConfig.Instance.Exp;
        lastOfflineTime = SystemConfig.Instance.lastOfflineTime;

        // Stamps today as the last visit. The next SaveConfigData stores it, so the daily reset
        // fires only once per day.
        lastoffDay = DateTime.Now.DayOfYear;
        lastoffYear = DateTime.Now.Year;

        #region 角色系统
        maxRoleLevel = SystemConfig.Instance.maxRoleLevel;
        // Dictionaries here are assigned by reference, so RoleLVInfo, RoleIdDic, PropInfo,
        // GameProp, MaterialsInfo and PassInfo share their objects with SystemConfig.Instance.
        RoleLVInfo = SystemConfig.Instance.RoleLVInfo;
        curRoleID = SystemConfig.Instance.curRoleID;
        SelecCorrect = SystemConfig.Instance.SelecCorrect;
        RoleIdDic = SystemConfig.Instance.RoleIdDic;
        Credit = SystemConfig.Instance.Credit;
        maxCredit = SystemConfig.Instance.maxCredit;
        #endregion

        #region 资源系统

        // Offline stamina gives one point per whole 5 minutes away, capped at 10. Example: 3
        // stored, 23 min 40 s away gives 3 + 23/5 = 7 points. PhysicalTime, the next refill, becomes
        // now + 300 - (60*3 + 40) = 80 s.
        if (SystemConfig.Instance.PhysicalNum < 10)//计算离线体力
        {
            // lastOfflineTime is the string SaveConfigData wrote; DateTime.Parse throws
            // FormatException if it cannot be read.
            TimeSpan tSpan = DateTime.Now - DateTime.Parse(lastOfflineTime);
            int mins = (int)tSpan.TotalMinutes;
            int secs = tSpan.Seconds;
            int newPhysicalNum = SystemConfig.Instance.PhysicalNum;
            newPhysicalNum += mins / 5;
            if (newPhysicalNum >= 10)
            {
                newPhysicalNum = 10;
            }
            else
            {
                this.PhysicalTime = DateTime.Now.AddSeconds(300 - 60 * (mins % 5) - secs);
            }
            PhysicalNum = newPhysicalNum;

        }
        else
        {
            // At 10 or more the stored count is kept as is and PhysicalTime is left unchanged.
            PhysicalNum = SystemConfig.Instance.PhysicalNum;
        }
        GoldNum = SystemConfig.Instance.GoldNum;
        DiamondNum = SystemConfig.Instance.DiamondNum;
        PropInfo = SystemConfig.Instance.PropInfo;
        Magnet = SystemConfig.Instance.Magnet;
        Sprint = SystemConfig.Instance.Sprint;
        GameProp = SystemConfig.Instance.GameProp;
        SetSystemFlag = SystemConfig.Instance.SetSystemFlag;
        FreeDrawTime = SystemConfig.Instance.FreeDrawTime;
        BuyPhysicalTime = SystemConfig.Instance.BuyPhysicalTime;
        KeyNum = SystemConfig.Instance.KeyNum;
        maxMaterial = SystemConfig.Instance.maxMaterial;

        MaterialsInfo = SystemConfig.Instance.MaterialsInfo;
        #endregion

        #region 关卡
        curGameLevel = SystemConfig.Instance.curGameLevel;
        // The number of rows in the pass table is the required length of PassInfo.
        maxPass = LevelPassData.Instance.GetDataRow();
        curUnlockPass = SystemConfig.Instance.curUnlockPass;
        PassInfo = SystemConfig.Instance.PassInfo;
        // PassInfo must be non-null here. Both branches assume the stored keys are exactly 1 to
        // Count. Example: 3 stored entries and 5 rows give {1:a, 2:b, 3:c, 4:-1, 5:-1}; a missing
        // key in that range throws KeyNotFoundException.
        if (PassInfo.Count < maxPass)
        {
            Dictionary<int, int> newPassInfo = new Dictionary<int, int>();
            for (int i = 1; i <= maxPass; i++)
            {
                newPassInfo.Add(i, -1);
            }
            for (int i = 1; i <= PassInfo.Count; i++)
            {
                newPassInfo[i] = PassInfo[i];
            }
            // The old dictionary is shared with SystemConfig.Instance, so clearing it empties
            // SystemConfig's copy too before the new one takes its place.
            PassInfo.Clear();
            PassInfo = newPassInfo;

        }
        else if (PassInfo.Count > maxPass)
        {
            Dictionary<int, int> newPassInfo = new Dictionary<int, int>();
            for (int i = 1; i <= maxPass; i++)
            {
                newPassInfo.Add(i, -1);
            }
            for (int i = 1; i <= maxPass; i++)
            {
                newPassInfo[i] = PassInfo[i];
            }
            PassInfo.Clear();
            PassInfo = newPassInfo;
        }
        #endregion

        #region 礼包
        ShouChong = SystemConfig.Instance.ShouChong;
        XianShi = SystemConfig.Instance.Xianshi;
        ChongGuan = SystemConfig.Instance.ChongGuan;
        WanSheng = SystemConfig.Instance.WanSheng;
        Zombill = SystemConfig.Instance.Zombill;
        Hana = SystemConfig.Instance.Hana;
        FinishTutorial = SystemConfig.Instance.FinishTutorial;
        NovicePacksBug_flag = SystemConfig.Instance.NovicePacksBug_flag;
        #endregion
    }

    //保存玩家数据
    public void SaveConfigData()
    {
        SystemConfig.Instance.Name = Name;
        SystemConfig.Instance.Level = Level;
        SystemConfig.Instance.Exp = Exp;
        // The save time is always now, whatever lastOfflineTime held in memory. The next
        // LoadConfigData measures offline stamina from this value.
        SystemConfig.Instance.lastOfflineTime = DateTime.Now.ToString("yyyy-MM-dd HH:mmm:ss");

        SystemConfig.Instance.maxRoleLevel = maxRoleLevel;
        SystemConfig.Instance.SelecCorrect = SelecCorrect;
        // RoleIdDic, PropInfo and MaterialsInfo are replaced with empty dictionaries when null, so
        // SystemConfig never receives null for these three.
        if (RoleIdDic == null)
        {
            RoleIdDic = new Dictionary<int, int>();
        }
        SystemConfig.Instance.RoleIdDic = RoleIdDic;
        SystemConfig.Instance.RoleLVInfo = RoleLVInfo;
        SystemConfig.Instance.curRoleID = curRoleID;
        SystemConfig.Instance.Credit = Credit;
        SystemConfig.Instance.maxCredit = maxCredit;


        SystemConfig.Instance.PhysicalNum = PhysicalNum;
        SystemConfig.Instance.GoldNum = GoldNum;
        SystemConfig.Instance.DiamondNum = DiamondNum;
        if (PropInfo == null)
        {
            PropInfo = new Dictionary<int, int>();
        }
        SystemConfig.Instance.PropInfo = PropInfo;
        SystemConfig.Instance.Magnet = Magnet;
        SystemConfig.Instance.Sprint = Sprint;
        SystemConfig.Instance.GameProp = GameProp;
        SystemConfig.Instance.SetSystemFlag = SetSystemFlag;
        SystemConfig.Instance.FreeDrawTime = FreeDrawTime;
        SystemConfig.Instance.BuyPhysicalTime = BuyPhysicalTime;
        SystemConfig.Instance.KeyNum = KeyNum;
        SystemConfig.Instance.maxMaterial = maxMaterial;
        if (MaterialsInfo == null)
        {
            MaterialsInfo = new Dictionary<int, int>();
        }
        SystemConfig.Instance.MaterialsInfo = MaterialsInfo;
        SystemConfig.Instance.curGameLevel = curGameLevel;
        SystemConfig.Instance.maxPass = maxPass;
        SystemConfig.Instance.curUnlockPass = curUnlockPass;
        SystemConfig.Instance.PassInfo = PassInfo;
        SystemConfig.Instance.ChallengeTimesInfo = ChallengeTimesInfo;
        SystemConfig.Instance.lastoffDay = lastoffDay;
        SystemConfig.Instance.lastoffYear = lastoffYear;
        SystemConfig.Instance.ShouChong = ShouChong;
        SystemConfig.Instance.Xianshi = XianShi;
        SystemConfig.Instance.ChongGuan = ChongGuan;
        SystemConfig.Instance.WanSheng = WanSheng;
        SystemConfig.Instance.Zombill = Zombill;
        SystemConfig.Instance.Hana = Hana;
        SystemConfig.Instance.FinishTutorial = FinishTutorial;
        SystemConfig.Instance.NovicePacksBug_flag = NovicePacksBug_flag;
        // Writes are only staged on SystemConfig.Instance until this call persists them.
        SystemConfig.SaveConfig();
    }
    //检查资源，方便收费系统 type 0 为加 1 为减
    #region  收费系统
    /*消费功能*/

    //增减钻石
    public void AddOrMinusDiamod(EnumDataDef.ValueOperType type,int num)
    {
        // ADD has no upper cap. Any other ValueOperType subtracts, and only when the balance
        // covers num; otherwise an alert shows and the value stays the same. The method returns
        // nothing, so a caller must check the balance itself to learn whether the charge went
        // through.
        if (type == EnumDataDef.ValueOperType.ADD)
        {
            DiamondNum += num;
        }
        else {
            if (DiamondNum < num)
            {
                AlertData alert = new AlertData();
                alert.AlertType = EnumDataDef.AlertType.Tip;
                alert.Content = UILanguage.Diamond_UnEnough;
                SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, alert);
            }
            else {
                DiamondNum -= num;
            }
        }
    }
    //增减 体力
    public void AddOrMinusPhysics(EnumDataDef.ValueOperType type, int num)
    {
        if (type == EnumDataDef.ValueOperType.ADD)
        {
            PhysicalNum += num;
        }
        else
        {
            if (PhysicalNum < num)
            {
                AlertData alert = new AlertData();
                alert.AlertType = EnumDataDef.AlertType.Tip;
                alert.Content = UILanguage.Physics_Unenough;
                SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, alert);
            }
            else
            {
                // Only the exact value 10 restarts the timer. Example: 10 minus 2 leaves 8 with
                // the next refill five minutes from now; spending from 7 leaves the running timer
                // alone.
                if (PhysicalNum == 10)
                {
                    this.PhysicalTime = DateTime.Now.AddMinutes(5);
                }
                PhysicalNum -= num;
            }
        }
    }
    //增减 金币
    public void AddOrMinusGold(EnumDataDef.ValueOperType type, int num)
    {
        if (type == EnumDataDef.ValueOperType.ADD)
        {
            GoldNum += num;
        }
        else
        {
            if (GoldNum < num)
            {
                AlertData alert = new AlertData();
                alert.AlertType = EnumDataDef.AlertType.Tip;
                alert.Content = UILanguage.Gold_Unenough;
                SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, alert);
            }
            else
            {
                GoldNum -= num;
            }
        }
    }
    //减 金币 钻石 type  8 为金币 扣取
    public void MinusMoney(int type, int number)
    {
        // Type 8 charges gold; every other value charges diamonds. Both paths alert and change
        // nothing when the balance is short.
        if (type == 8)
        {
            if (GoldNum < number)
            {
                AlertData alert = new AlertData();
                alert.AlertType = EnumDataDef.AlertType.Tip;
                alert.Content = UILanguage.Gold_Unenough;
                SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, alert);
            }
            else
            {
                GoldNum -= number;
            }
        }
        else
        {
            if (DiamondNum < number)
            {
                AlertData alert = new AlertData();
                alert.AlertType = EnumDataDef.AlertType.Tip;
                alert.Content = UILanguage.Diamond_UnEnough;
                SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, alert);
            }
            else
            {
                DiamondNum -= number;
            }
        }
    }
    #endregion


    //重置数据
    public void ReInitPlayerData()
    {


        // Fixed starting values, then SaveConfigData persists them. GameProp, MaterialsInfo,
        // RoleIdDic, RoleLVInfo and ChallengeTimesInfo must already be non-null, because they are
        // cleared in place.
        Level = 5;
        Exp = 50;
        // SaveConfigData, called at the end, stores the current time instead, so this fixed
        // timestamp lasts only in memory.
        lastOfflineTime = "2015-11-06 08:39:32";


        SelecCorrect = 1;


        PhysicalNum = 10;
        GoldNum = 0;
        DiamondNum = 0;

        Magnet = 50;
        Sprint = 100;

        GameProp.Clear();
        // Seventeen entries, keys 2004 through 2020, each set to 0.
        for (int i = 0; i < 17; i++)
        {
            GameProp.Add(i + 2004, 0);
        }


        maxMaterial = 24;
        MaterialsInfo.Clear();
        // With maxMaterial 24 this gives keys 11 through 34, each with value 10.
        for (int i = 0; i < maxMaterial; i++)
        {
            MaterialsInfo.Add(i + 11, 10);
        }

        curGameLevel = 1;
        maxPass = LevelPassData.Instance.GetDataRow();
        Dictionary<int, int> newPassInfo = new Dictionary<int, int>();
        newPassInfo.Clear();
        for (int i = 1; i <= maxPass; i++)
        {
            newPassInfo.Add(i, -1);
        }

        PassInfo = newPassInfo;
        curUnlockPass = 1;

        ShouChong = false;

        #region 角色系统

        maxRoleLevel = 30;
        SelecCorrect = 1;
        curRoleID = 101;
        RoleIdDic.Clear();
        RoleIdDic.Add(SelecCorrect, curRoleID);
        RoleLVInfo.Clear();
        // Keys 1 to 7 get i*100+1: 101, 201, and so on up to 701.
        for (int i = 1; i < 8; i++)
        {
            RoleLVInfo.Add(i, i * 100 + 1);
        }

        #endregion


        ChallengeTimesInfo.Clear();
        // Every pass gets a fixed 5 here rather than the LevelPassData count the daily reset uses.
        // lastoffDay and lastoffYear are not touched.
        for (int i = 1;i<= maxPass; i++ )
        {
            ChallengeTimesInfo.Add(i, 5);
        }
        SaveConfigData();

    }
}

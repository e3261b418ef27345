/*
 * Holds one player's saved game state: counters for currency, items and kills, level and
 * experience, settings, and int-to-int dictionaries keyed by pass, role, prop and material
 * numbers. The constructor creates every dictionary and then calls Init, which fills them with
 * starting values. Init clears each dictionary before adding to it, so calling it again resets the
 * record. The pass tables are sized from LevelPassData.Instance, so that object must be usable
 * before a LocalSetting is built.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class LocalSetting
{
	public int curBeHitSpikyNum;

	public int maxRoleLevel;

	public int maxMaterial;

	public int curGameLevel;

	public int maxPass;

	public LocalSetting()
	{
		// The dictionaries must exist before Init runs, because Init calls Clear and Add on them
		// and would fail on null.
		this.RoleIdDic = new Dictionary<int, int>();
		this.PassInfo = new Dictionary<int, int>();
		this.RoleLVInfo = new Dictionary<int, int>();
		this.PropInfo = new Dictionary<int, int>();
		this.MaterialsInfo = new Dictionary<int, int>();
		this.ChallengeTimesInfo = new Dictionary<int, int>();
		this.GameProp = new Dictionary<int, int>();
		this.Init();
	}

	public int id { get; set; }
	
	public string Name { get; set; }
	
	public bool IsPlaying { get; set; }

	public int Pass { get; set; }

	public int Shield { get; set; }

	public int curDiamondNum { get; set; }

	public int curBigCoinNum { get; set; }

	public int curCoinNum { get; set; }

	public int curSliverNum { get; set; }
	
	public int curCopperNum { get; set; }
	
	public int curBloodNum { get; set; }
	
	public int curCakeNum { get; set; }
	
	public int curChickenNum { get; set; }
	
	public int curMagnetNum { get; set; }
	
	public int curShieldNum { get; set; }
	
	public int curSprintNum { get; set; }
	
	public int curBadgeNum { get; set; }

	public int curBiggerNum { get; set; }

	public int curKillFlySkullNum { get; set; }
	
	public int curKillBoneSkullNum { get; set; }
	
	public int curKillChargeSkullNum { get; set; }
	
	public int curKillAxeSkullNum { get; set; }
	
	public int curKillBombSkullNum { get; set; }



	public int Level { get; set; }
	
	public int Exp { get; set; }

	public string lastOfflineTime { get; set; }//最后离线时间

	public int SelecCorrect { get; set; }//选中 职业(初始职业)
	public Dictionary<int, int> RoleIdDic { get; set; }//现有职业映射 Key-职业号 Value-初始ID  Name=roleId
	public Dictionary<int, int> RoleLVInfo { get; set; }//所有职业等级Key-职业号 Value-详细 Name=rankInfo
	public int curRoleID { get; set; }//当前 选中角色ID
	
    public int Credit { get; set; }//现有 游戏积分
    public int maxCredit { get; set; }//最大 游戏积分 

    public int PhysicalNum { get; set; }//当前 体力

	public int SetSystemFlag { get; set; }//声控、震动、音乐  该值后3位 111开  000关

	public string FreeDrawTime { get; set; }//免费抽卡时间
	
	public int GoldNum { get; set; }  //金币

	public int DiamondNum { get; set; }  //钻石
	
	public Dictionary<int,int> PropInfo { get; set; }	//当前道具    Key-道具ID  Value-该道具数量
	
	public int Magnet { get; set; }//磁铁ID

    public int Sprint { get; set; }//加速ID
	
	public Dictionary<int,int> GameProp { get; set; }
	
	public int BuyPhysicalTime { get; set; }//购买体力次数

	public int KeyNum { get; set; }	//钥匙
	
	public Dictionary<int,int> MaterialsInfo { get; set; }		//当前素材	Key-素材ID Value-该素材数量
	
	public int curUnlockPass { get; set; }//当前解锁关
	public Dictionary<int, int> PassInfo { get; set; }//当前开放关卡 Key-关卡号 Value-相关信息
	public Dictionary<int,int> ChallengeTimesInfo { get; set; } //当前关卡挑战次数 Key-关卡号 Value-挑战次数

	public int lastoffDay { get; set; }//最后离线日天	
	public int lastoffYear { get; set; }//最后离线日年
	
	public bool ShouChong { get; set; }
	public bool Xianshi { get; set; }
	public bool ChongGuan { get; set; }
	public bool WanSheng { get; set; }
	public bool Zombill { get; set; }
	public bool Hana { get; set; }

	public bool FinishTutorial { get; set; }//开始主界面教学
	public bool NovicePacksBug_flag { get; set; }//新手教程礼包显示标记
	public void Init()
	{
        Level = 1;

        Exp = 0;

		this.lastOfflineTime = "2015-11-11 11:11:11";
		this.FreeDrawTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mmm:ss");

        // 7 is binary 111, so all three low bits start set.
        this.SetSystemFlag = 7;              //声控、震动、音乐 初始设置为全开

		this.PhysicalNum = 10;	//体力

		this.Credit = 0;	//积分

		// Both credit values start at 0, because Credit was set just above.
		maxCredit = Credit;//最大积分

        //玩家初始积分
        this.GoldNum = 0;
        this.DiamondNum = 0;

        this.Magnet = 1;	//磁铁ID
		this.Sprint = 1; //加速ID

		//角色初始装备
		this.GameProp.Clear();
		// Adds keys 2004 through 2020, which is 17 entries, each with a count of 0.
		for (int i = 0; i < 17; i++){
			this.GameProp.Add( i + 2004, 0 );
		}

		//初始素材
		this.maxMaterial = 24;
		// Clearing first lets Init run again, since Dictionary.Add throws when a key is already
		// present.
		this.MaterialsInfo.Clear();
		// With maxMaterial at 24 this adds keys 11 through 34.
		for (int i = 0; i < maxMaterial; i++) {
			this.MaterialsInfo.Add( i + 11, 0);
		}
		
		//关卡
		this.curGameLevel = 1;	//当前关卡
		// Both pass dictionaries use this count, so if it is 0 or less, neither loop adds anything
		// and both stay empty.
		this.maxPass = LevelPassData.Instance.GetDataRow();
		this.PassInfo.Clear();
		for (int i = 1; i <= this.maxPass; i++) {
            this.PassInfo.Add(i, -1);               //未解锁 -1
		}
		
		this.curUnlockPass = 1;	//当前解锁

		//职业
		this.maxRoleLevel = 30;//获取一个最大数值
		this.SelecCorrect = 2; //2号 女猎人   选中角色号
		this.curRoleID = 201;//获取一个类似201的角色id
        RoleIdDic.Clear();
        // At the start the player owns only role number 2, mapped to ID 201.
        this.RoleIdDic.Add(this.SelecCorrect, this.curRoleID);//初始化玩家拿到的角色ＩＤ
        this.RoleLVInfo.Clear();
        for (int i = 1; i < 8; i++)
        {
            // Each role number i maps to i*100+1 for i from 1 to 7. For example, 2 gives 201 and 7
            // gives 701, so role 2 matches curRoleID above.
            this.RoleLVInfo.Add(i, i * 100 + 1);//初始化所有人物id与角色Id集合
        }

		// Day of year (1 to 366) and year are stored together, so the two values identify one
		// calendar day.
		this.lastoffDay = DateTime.Now.DayOfYear;
		this.lastoffYear = DateTime.Now.Year;

		ChallengeTimesInfo.Clear ();
		for( int i=1; i<=maxPass; ++i ){
			// Uses the same range 1..maxPass as PassInfo and looks up each pass's allowed
			// challenge count from LevelPassData.
			ChallengeTimesInfo.Add( i,LevelPassData.Instance.GetChallengeTimes(i));
		}

		// The pack and event flags, the tutorial state and the novice pack flag all start false.
		ShouChong = false;
		Xianshi = false;
		ChongGuan = false;
		WanSheng = false;
		Zombill = false;

		Hana = false;

		FinishTutorial = false;

		NovicePacksBug_flag = false;
  }
}

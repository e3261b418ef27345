/*
 * Runs a three-entry lottery panel. Entries 1 and 2 charge through PayCost, then make one weighted
 * draw into slot 0. Entry 3 places purchase order 8, and when PurchaseManager reports success,
 * onPurchaseSuccessed fills all ten slots: slots 0 to 8 from pool 3 and slot 9 with a character or
 * its fallback reward. Each grant is written to PlayerData and saved at once. PlayGetRewadEffect
 * then shows the effects and the filled slots until ConfirmReward hides them. A free draw on entry
 * 1 is driven by TimeControl's remaining seconds, counted down by the ShowLeftTime coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Text;
using EnumDataDef;
using DG.Tweening;

public class LuckDrawPanel : UIBoxBase, IPurchase
{
    /// <summary>
    /// 特效
    /// </summary>
    ParticleSystem RewardEffect;
    /// <summary>
    /// 10连抽特效
    /// </summary>
    ParticleSystem TenRewardEffect;
    /// <summary>
    /// 中级奖励特效
    /// </summary>
    ParticleSystem GainRewardEffect;
    /// <summary>
    /// 奖池
    /// </summary>
    UnityEngine.UI.GridLayoutGroup ItemContainer;
    /// <summary>
    /// 背景遮罩
    /// </summary>
    GameObject RewardMask;
    /// <summary>
    /// 确认领取按钮
    /// </summary>
    GameObject GetRewardBtn;
    /// <summary>
    /// 10连奖励显示
    /// </summary>
    List<item> itemList;
    /// <summary>
    /// 免费探宝
    /// </summary>
    UnityEngine.UI.Text FreeCostTxt;

    UnityEngine.UI.Text FreeLuckDraw1Txt;

    UnityEngine.UI.Text FreeTimeLeftTxt;

    GameObject FreeTag;

    /// <summary>
    /// Set true by CheckFreeDraw when no time remains, and cleared by PayCost when the free draw is
    /// spent.
    /// </summary>
    bool FreeFlag = false;


    /// <summary>
    /// Holds 0 for a single draw and 1 for the ten-draw. It chooses which effect plays and how many
    /// slots InitRewardItem shows.
    /// </summary>
    int rewardType;
    /// <summary>
    /// Set by Deal10Reward when a new character is granted. It makes the effect coroutine open the
    /// character panel and wait 2 seconds.
    /// </summary>
    bool gainHero;
    /// <summary>
    /// Seconds until the next free draw, read from TimeControl and decremented by ShowLeftTime.
    /// </summary>
    int leftTime = 0;
    public struct item
    {
        public UnityEngine.UI.Image img;
        public UnityEngine.UI.Text txt;
    }

    static Dictionary<string, int> bk;
    public LuckDrawPanel()
    {

    }

    public override void OnCreate()
    {
        base.OnCreate();
        itemList = new List<item>();
        GetRewardBtn = transform.Find("GetReward_Btn").gameObject;
        //奖励牌子
        GameObject BtnClose = transform.Find("Close_Btn").gameObject;
        GameObject drawBtn1 = transform.Find("LuckDrawItem_1/LuckDrawBtn1").gameObject;
        GameObject drawBtn2 = transform.Find("LuckDrawItem_2/LuckDrawBtn2").gameObject;
        GameObject drawBtn3 = transform.Find("LuckDrawItem_3/LuckDrawBtn3").gameObject;
        GameObject awardImg1 = transform.Find("LuckDrawItem_1/AwardBGImg1").gameObject;
        GameObject awardImg2 = transform.Find("LuckDrawItem_2/AwardBGImg2").gameObject;
        GameObject awardImg3 = transform.Find("LuckDrawItem_3/AwardBGImg3").gameObject;
        // The board image and the button of each entry both route to OnClickDraw, which reads the
        // last character of the object's name, so these names must end in 1, 2 or 3.
        EventTriggerListener.Get(awardImg1).onClick = OnClickDraw;
        EventTriggerListener.Get(awardImg2).onClick = OnClickDraw;
        EventTriggerListener.Get(awardImg3).onClick = OnClickDraw;
        EventTriggerListener.Get(drawBtn1).onClick = OnClickDraw;
        EventTriggerListener.Get(drawBtn2).onClick = OnClickDraw;
        EventTriggerListener.Get(drawBtn3).onClick = OnClickDraw;
        EventTriggerListener.Get(BtnClose).onClick = OnButtonDown;
        // OnButtonDown tells the close and confirm buttons apart by object name.
        EventTriggerListener.Get(GetRewardBtn).onClick = OnButtonDown;
        RewardMask = transform.Find("RewardMask").gameObject;
        RewardEffect = transform.Find("E_P_choujiang_0058").GetComponent(typeof(ParticleSystem)) as ParticleSystem;
        TenRewardEffect = transform.Find("E_P_choujian_0067").GetComponent(typeof(ParticleSystem)) as ParticleSystem;
        GainRewardEffect = transform.Find("E_P_choujian_0066").GetComponent(typeof(ParticleSystem)) as ParticleSystem;
        ItemContainer = transform.Find("ItemContainer").GetComponent(typeof(UnityEngine.UI.GridLayoutGroup)) as UnityEngine.UI.GridLayoutGroup;
        //--------------------------
        Transform LuckDraw1Tran = transform.Find("LuckDrawItem_1");
        FreeCostTxt = (UnityEngine.UI.Text)LuckDraw1Tran.Find("Cost_Img/Cost_Txt").GetComponent(typeof(UnityEngine.UI.Text));
        FreeLuckDraw1Txt = (UnityEngine.UI.Text)drawBtn1.transform.Find("Text").GetComponent(typeof(UnityEngine.UI.Text));
        FreeTag = LuckDraw1Tran.Find("FreeTag").gameObject;
        FreeTimeLeftTxt = LuckDraw1Tran.Find("TimeLeftTxt").GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text;
        //-----------------------
        for (int i = 0; i < 10; i++)
        {
            // ItemContainer needs children named Item0 to Item9, each with a Num text child. The
            // list index is the slot index that GetReward and Deal10Reward write to.
            item slot = new item();
            StringBuilder str = new StringBuilder();
            str.AppendFormat("Item{0}", i);
            UnityEngine.UI.Image itemImg = ItemContainer.transform.Find(str.ToString()).GetComponent(typeof(UnityEngine.UI.Image)) as UnityEngine.UI.Image;
            slot.img = itemImg;
            slot.txt = itemImg.transform.Find("Num").GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text;
            itemList.Add(slot);
        }
        gameObject.SetActive(true);

    }

    public override void Init()
    {
        gainHero = false;
        // The main panel is hidden while this panel is open, and Hide shows it again.
        SingletonNoMono<UIManager_old>.Instance.HideUI(UI_NAME.MainPanel);
        gameObject.SetActive(true);
        CheckFreeDraw();
        // This registration lets PurchaseManager call onPurchaseSuccessed, and Hide undoes it.
        MonoSingleton<PurchaseManager>.Instance.RegisterNotify(this);

    }


    void OnClickDraw(GameObject go)
    {
        SingletonNoMono<AudioManager>.Instance.PlayAudio(AUDIO.Button);
        // For example, "LuckDrawBtn2" gives "2". Any other trailing character matches no case and
        // does nothing.
        string Btnid = go.name.Substring(go.name.Length - 1, 1);
        switch (Btnid)
        {
            case "1":
                if (PayCost(1))
                {
                    DealReward(1, 0);
                    rewardType = 0;
                    StartCoroutine("PlayGetRewadEffect");
                }
                break;
            case "2":
                if (PayCost(2))
                {
                    rewardType = 0;
                    DealReward(2, 0);
                    StartCoroutine("PlayGetRewadEffect");
                }
                break;
            case "3":
                //Diamond Purchase
                MonoSingleton<PurchaseManager>.Instance.OrderItem(8);
                break;
        }
    }

    IEnumerator ShowLeftTime()
    {
        // The value is decremented before it is formatted. For example, a start of 3725 first
        // shows 3724 as 01:02:04. Hours are not wrapped at 24.
        while (leftTime > 0)
        {
            StringBuilder sb = new StringBuilder();
            leftTime--;
            int hour = leftTime / 3600;
            int min = (leftTime % 3600) / 60;
            int sec = leftTime % 60;
            sb.AppendFormat("{0:D2}:{1:D2}:{2:D2}", hour, min, sec);
            FreeTimeLeftTxt.text = sb.ToString();
            yield return new WaitForSeconds(1);
        }
        // At zero, TimeControl is read again. If it still reports time left, a new countdown
        // starts.
        CheckFreeDraw();
        yield return null;

    }


    void CheckFreeDraw()
    {
        // A positive remaining time means the first entry costs normally and shows a countdown;
        // zero or less makes it free. The shake of an earlier check stops first.
        FreeTag.transform.DOKill();
        leftTime = MonoSingleton<TimeControl>.Instance.TimeLeft4Free;
        if (leftTime > 0)
        {
            // The coroutine is started by name, so StopAllCoroutines in Hide ends it.
            StartCoroutine("ShowLeftTime");
            // This displayed cost is a fixed literal. The amount actually charged comes from
            // GetConsume in PayCost.
            FreeCostTxt.text = "10000";
            FreeLuckDraw1Txt.text = "探宝";
            FreeTag.SetActive(false);
            FreeTimeLeftTxt.gameObject.SetActive(true);
        }
        else
        {
            FreeFlag = true;
            FreeCostTxt.text = "免费";
            FreeLuckDraw1Txt.text = "免费探宝";
            FreeTag.SetActive(true);
            // The shake loops forever. Only the DOKill at the top of this method or in Hide stops
            // it.
            FreeTag.transform.DOShakePosition(2f, 10f, 10, 90f, false).SetAutoKill(true).SetLoops(-1, LoopType.Incremental);
            FreeTimeLeftTxt.gameObject.SetActive(false);
        }

    }



    public override void Hide()
    {
        base.Hide();
        SingletonNoMono<UIManager_old>.Instance.ShowUI(UI_NAME.MainPanel, null);
        // Stops the countdown, any effect sequence and the tag's shake so they do not run while hidden.
        StopAllCoroutines();
        FreeTag.transform.DOKill();
        MonoSingleton<PurchaseManager>.Instance.UnRegisterNotify(this);
    }


    protected override void OnButtonDown(GameObject go)
    {
        SingletonNoMono<AudioManager>.Instance.PlayAudio(AUDIO.Button);
        if (go.name == "Close_Btn")
        {
            OnCloseClick(go);
        }
        else if (go.name == "GetReward_Btn")
        {
            ConfirmReward();
        }
    }


    /// <summary>
    /// 处理十连抽的奖励
    /// 保证最后一个是角色
    /// </summary>
    void Deal10Reward()
    {
        gainHero = false;
        PlayerData mPlayerData = DataCenter.Instance.PlayerData;
        // Element 0 is the character id and element 1 is "rewardId:count". For example, "2" and
        // "8:500" give cid 2, reid 8 and renum 500.
        string[] CharacterReward = LotterySystemData.Instance.GetRole(3);
        int cid = int.Parse(CharacterReward[0]);
        int reid = int.Parse(CharacterReward[1].Split(':')[0]);
        int renum = int.Parse(CharacterReward[1].Split(':')[1]);
        //对应的角色id不存在，则领取对应的角色
        if (!mPlayerData.RoleIdDic.ContainsKey(cid))
        {
            // A new character is stored and selected as cid*100+1, for example 201 for cid 2. Its
            // head sprite id is 510+cid, for example 512.
            mPlayerData.RoleIdDic.Add(cid, cid * 100 + 1);
            mPlayerData.curRoleID = cid * 100 + 1;
            mPlayerData.SelecCorrect = cid;
            DataCenter.Instance.PlayerData = mPlayerData;
            DataCenter.Instance.PlayerData.SaveConfigData();
            gainHero = true;
            int HeadIndex = 510 + cid;
            itemList[9].img.overrideSprite = GetSpriteByID(HeadIndex);
            itemList[9].txt.text = "x1";
        }
        else
        {//直接获得其中一件奖励
            // If the character is already owned, the fallback reward fills slot 9 instead.
            GetReward(reid, renum, 9);
        }
    }

    bool PayCost(int id)
    {
        // A free draw applies only to entry 1 while FreeFlag is set. It charges nothing, resets
        // TimeControl's timer and refreshes the display, which starts a new countdown.
        if (id == 1 && FreeFlag)
        {
            FreeFlag = false;
            MonoSingleton<TimeControl>.Instance.ResetFreeTime();//重置免费抽取时间
            CheckFreeDraw();
            return true;
        }
        PlayerData mPlayerData = DataCenter.Instance.PlayerData;
        string[] consumeStr = LotterySystemData.Instance.GetConsume(id);
        // A missing consume entry lets the draw go ahead for free.
        if (consumeStr == null)
        {
            return true;
        }
        int ConsumeMaterialID = int.Parse(consumeStr[0]);
        int consumeMaterialnum = int.Parse(consumeStr[1]);
        // Material 8 is gold and 9 is diamonds, the same ids GetReward credits. A shortfall opens
        // the matching gift offer and returns false, so no draw happens. Any other material id
        // returns true without charging.
        if (ConsumeMaterialID == 8)
        {
            if (mPlayerData.GoldNum < consumeMaterialnum)
            {
                SingletonNoMono<GiftManager>.Instance.ShowJinBiGift();
                return false;
            }
            else
            {
                mPlayerData.GoldNum = mPlayerData.GoldNum - consumeMaterialnum;
                DataCenter.Instance.PlayerData = mPlayerData;
                DataCenter.Instance.PlayerData.SaveConfigData();
                return true;
            }
        }
        else if (ConsumeMaterialID == 9)
        {
            if (mPlayerData.DiamondNum < consumeMaterialnum)
            {
                SingletonNoMono<GiftManager>.Instance.ShowZuanShiGift();
                return false;
            }
            else
            {
                mPlayerData.DiamondNum = mPlayerData.DiamondNum - consumeMaterialnum;
                DataCenter.Instance.PlayerData = mPlayerData;
                DataCenter.Instance.PlayerData.SaveConfigData();
                return true;
            }
        }

        return true;
    }
    /// <summary>
    /// 获得的奖励物质
    /// </summary>
    /// <param name="id"></param>
    void DealReward(int id, int index)
    {
        // Weighted pick: rand falls in [1, total]. Each reward owns the range (start,
        // start+randNum]. Example: weights 5,3,2 with rand 6 picks the second entry.
        int rand = UnityEngine.Random.Range(1, LotterySystemData.Instance.GetAllRandom(id) + 1);
        // No break is needed because the ranges do not overlap, so at most one entry grants. If
        // the weights sum to zero, nothing matches and the slot keeps its previous contents.
        List<LuckDrawStruct> mRewardList = LotterySystemData.Instance.GetLotteryReward(id);
        int rangeStart = 0;
        for (int i = 0; i < mRewardList.Count; i++)
        {
            if (rand > rangeStart && rand <= rangeStart + mRewardList[i].randNum)
            {
                GetReward(mRewardList[i].id, mRewardList[i].num, index);
            }
            rangeStart = rangeStart + mRewardList[i].randNum;
        }


    }

    void GetReward(int id, int num, int index)
    {
        PlayerData mPlayerData = DataCenter.Instance.PlayerData;
        // Ids 8, 9 and 10 are the currencies gold, diamonds and keys. Any other id is a material
        // whose entry is created on its first grant.
        if (id == 8)
        {
            mPlayerData.GoldNum = mPlayerData.GoldNum + num;
        }
        else if (id == 9)
        {
            mPlayerData.DiamondNum = mPlayerData.DiamondNum + num;
        }
        else if (id == 10)
        {//抽钥匙
            mPlayerData.KeyNum = mPlayerData.KeyNum + num;
        }
        else if (!mPlayerData.MaterialsInfo.ContainsKey(id))
        {
            mPlayerData.MaterialsInfo.Add(id, num);
        }
        else
        {
            mPlayerData.MaterialsInfo[id] += num;
        }
        // The slot at index shows the reward sprite and a count such as "x500". Data is saved on
        // every call, so a ten-draw saves ten times.
        itemList[index].img.overrideSprite = GetSpriteByID(id);
        itemList[index].txt.text = "x" + num;
        DataCenter.Instance.PlayerData = mPlayerData;
        DataCenter.Instance.PlayerData.SaveConfigData();
    }
    /// <summary>
    /// 点击抽后的显示结果奖池
    /// </summary>
    void InitRewardItem()
    {
        //单抽与十连
        if (rewardType == 0)
        {
            // A single draw reveals only slot 0. The ten-draw reveals every slot.
            itemList[0].img.gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].img.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 抽奖后的特效
    /// </summary>
    /// <returns></returns>
    IEnumerator PlayGetRewadEffect()
    {
        RewardMask.SetActive(true);
        // Switching the object off and on again restarts the particle effect even if it is still
        // active from an earlier draw.
        RewardEffect.gameObject.SetActive(false);
        RewardEffect.gameObject.SetActive(true);
        RewardEffect.Play();
        SingletonNoMono<AudioManager>.Instance.PlayAudio(AUDIO.LuckDraw);
        yield return new WaitForSeconds(1.1f);
        if (rewardType == 1)
        {
            if (gainHero)
            {
                SingletonNoMono<UIManager_old>.Instance.ShowUI(UI_NAME.GainCharacterPanel, null);//获得英雄赋值
                // This wait gives the character panel time before the ten-draw effect plays.
                yield return new WaitForSeconds(2);
            }
            TenRewardEffect.gameObject.SetActive(false);
            TenRewardEffect.gameObject.SetActive(true);
            TenRewardEffect.Play();
        }
        else
        {
            GainRewardEffect.gameObject.SetActive(false);
            GainRewardEffect.gameObject.SetActive(true);
            GainRewardEffect.Play();
        }
        InitRewardItem();
        GetRewardBtn.SetActive(true);
        // After 18 seconds only the main effect hides. The slots and the confirm button stay until
        // ConfirmReward.
        yield return new WaitForSeconds(18);
        RewardEffect.gameObject.SetActive(false);
        yield return null;
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    void ConfirmReward()
    {
        GetRewardBtn.SetActive(false);
        GainRewardEffect.gameObject.SetActive(false);
        RewardEffect.gameObject.SetActive(false);
        TenRewardEffect.gameObject.SetActive(false);
        RewardMask.SetActive(false);
        // Stopping the coroutine keeps a pending wait from acting after the panel is reset. Hiding
        // every slot means a following single draw shows only slot 0.
        StopCoroutine("PlayGetRewadEffect");
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].img.gameObject.SetActive(false);
        }
    }

    void OnCloseClick(GameObject go)
    {
        SingletonNoMono<UIManager_old>.Instance.HideUI(UI_NAME.LuckDrawPanel);
        SingletonNoMono<UIManager_old>.Instance.HideUI(UI_NAME.Common2Panel);
        // Closing swaps this panel and Common2Panel for the character header and the common panel.
        SingletonNoMono<UIManager_old>.Instance.ShowUI(UI_NAME.CharaHeadUI, null);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(UI_NAME.CommonPanel, null);
    }

    public void onPurchaseSuccessed(int type)
    {
        Debug.Log("Successed");
        // Only the ten-draw's own order (action 8) draws, not a gift bought on a shortfall.
        if (type != 8)
        {
            return;
        }
        // rewardType is set before drawing so that the effect coroutine takes the ten-draw branch.
        // Slot 9 is filled by Deal10Reward and slots 0 to 8 by pool 3.
        rewardType = 1;
        Deal10Reward();
        for (int i = 0; i < 9; i++)
        {//前9-1个是物品
            DealReward(3, i);
        }
        StartCoroutine("PlayGetRewadEffect");
    }

    public void onPurchaseFailed()
    {
        // A failed purchase only logs. No draw or state change happens.
        Debug.Log("Failed");
    }

}

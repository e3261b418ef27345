/*
 * Panel for unlocking a level with materials, keys or diamonds. Init reads the current unlock
 * level and computes the diamond shortfall with DiamondNumConsume. It shows Unlock_Btn when the
 * shortfall is positive and Play_Btn when it is zero, then setUnlockData fills up to four
 * requirement slots from the level's id:amount|id:amount string. Unlock_Btn and Play_Btn both run
 * EnableUnlock, which checks held items and falls back to diamonds, then PayUnlock and PlayGame;
 * Buy_Btn grants a fixed character and gold instead. Diamond_Flag and TipsContent carry the
 * check's outcome into the payment and the tip.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UnlockLevelPanel : UIBoxBase
{


    private Tweener m_tMoveBfUnlock = null;
    /// <summary>
    /// Filled in Awake with the four slot transforms. setUnlockData puts entry n into slot n, so
    /// the cost string may hold at most four entries.
    /// </summary>
    private List<Transform> m_lUnlockItemTrans;

    private int m_curUnlockPass = 0;

    private string TipsContent;

    private List<string> tips;

    private GoodDataStruct goodData;

    /// <summary>
    /// One entry per cost item in string order, with Id holding the slot index and Num the item id;
    /// the LevelItem buttons read entries 0 to 3.
    /// </summary>
    private List<GoodDataStruct> goodDataList;

    /// <summary>
    /// Diamond shortfall computed once in Init and reused by EnableUnlock and PayUnlock.
    /// </summary>
    private int consume_count;
    /// <summary>
    /// Set by EnableUnlock when items fall short but diamonds cover the shortfall; PayUnlock reads
    /// it to decide whether to charge diamonds.
    /// </summary>
    private bool Diamond_Flag;

    private void Awake()
    {
        m_lUnlockItemTrans = new List<Transform>();
        goodDataList = new List<GoodDataStruct>();
        m_lUnlockItemTrans.Add(transform.Find("UnLockpanel/LevelConditionList/LevelItem1_Btn"));
        m_lUnlockItemTrans.Add(transform.Find("UnLockpanel/LevelConditionList/LevelItem2_Btn"));
        m_lUnlockItemTrans.Add(transform.Find("UnLockpanel/LevelConditionList/LevelItem3_Btn"));
        m_lUnlockItemTrans.Add(transform.Find("UnLockpanel/LevelConditionList/LevelItem4_Btn"));
    }

    public override void Init()
    {
        base.Init();

        m_curUnlockPass = DataCenter.Instance.PlayerData.curUnlockPass;

        tips = new List<string>();
        TipsContent = "材料不足";
        TxtDic["TxtLevelName_Txt"].text = string.Format("第{0}关", m_curUnlockPass);
        consume_count = DiamondNumConsume();
        // For example, holding 2 of an item that needs 5 at a unit price of 10 gives a shortfall
        // of 30, so Unlock_Btn shows. When every item is held above its requirement, the result is
        // 0 and Play_Btn shows.
        if (consume_count > 0)
        {
            ButtonDic["Play_Btn"].gameObject.SetActive(false);
            ButtonDic["Unlock_Btn"].gameObject.SetActive(true);
        }
        else
        {
            ButtonDic["Play_Btn"].gameObject.SetActive(true);
            ButtonDic["Unlock_Btn"].gameObject.SetActive(false);
        }
        TxtDic["Buy_Txt"].text = consume_count.ToString()+"激活";
        // Ad_Txt shows the gold Buy_Btn grants, and Unlock_Txt shows the price of shop item 8.
        TxtDic["Ad_Txt"].text = AddGold().ToString();
        TxtDic["Unlock_Txt"].text = "￥"+CharCon(); 
       
        setUnlockData();

    }

    protected override void ShowAnimation()
    {

    }

    protected override void HideAnimation()
    {

    }   

    /// <summary>
    /// An empty cost string returns before anything is hidden, leaving the slots as they are. Each
    /// entry must contain a colon, since info[1] is read unconditionally.
    /// </summary>
    private void setUnlockData()
    {
        string itemInfos = LevelPassData.Instance.GetUnlockConsumptionItem(m_curUnlockPass);
        if (string.IsNullOrEmpty(itemInfos))
        {
            return;
        }

        int n = 0;
        string[] itemAry = itemInfos.Split('|');
        for (int i = 0; i < itemAry.Length; i++)
        {
            string[] info = itemAry[i].Split(':');

            Transform item = m_lUnlockItemTrans[n];
            item.Find("Item_Img").GetComponent<Image>().overrideSprite = GetSpriteByID(info[0]);
            item.Find("Info_Txt").GetComponent<Text>().text = info[1];

            goodData = new GoodDataStruct();
            goodData.Id = n;
            goodData.Num = int.Parse(info[0]);
            goodDataList.Add(goodData);

            n++;
        }

        // For example, three entries fill slots 0 to 2 and hide slot 3.
        if (n < 4)
        {
            for (int j = n; j < 4; j++)
            {
                m_lUnlockItemTrans[j].gameObject.SetActive(false);
            }
        }
    }

    protected override void OnButtonDown(GameObject go)
    {
        if (go.name == "Close_Btn")
        {
            PanelAnimationUtil.PlayShowAnimation(ButtonDic[go.name].transform, ButtonDic[go.name].transform.name);
            BTN_CloseUnlockLevelPanel_OnClick(go);
        }
        else if (go.name == "Unlock_Btn")
        {
            OnButtonLevelUnlockClick(go);
        }
        else if (go.name == "Buy_Btn")
        {
            OnBuyLevelClick(go);
        }

        else if (go.name == "LevelItem1_Btn")
        {
            // Each slot button opens a GoodDes alert for the item id recorded for that slot.
            // Unused slots are hidden, so their missing entries are not reached through a click.
            Debug.Log("Num=" + goodDataList[0].Num);
            AlertUI(goodDataList[0].Num);
        }

        else if (go.name == "LevelItem2_Btn")
        {
            AlertUI(goodDataList[1].Num);
        }

        else if (go.name == "LevelItem3_Btn")
        {
            AlertUI(goodDataList[2].Num);
        }

        else if (go.name == "LevelItem4_Btn")
        {
            AlertUI(goodDataList[3].Num);
        }

        else if (go.name == "Play_Btn")
        {
            OnButtonLevelUnlockClick(go);
        }
        
              

    }

    private void AlertUI(int id)
    {
        AlertData data = new AlertData();
        data.AlertType = EnumDataDef.AlertType.GoodDes;
        data.Id = id;
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, data);
    }

    private void BTN_CloseUnlockLevelPanel_OnClick(GameObject go)
    {
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.UnlockLevelPanel);
    }

    /// <summary>
    /// Shared tail of every unlock path: makes the level current, resets its PassInfo entry to 0,
    /// hides this panel and opens the level-info and common panels.
    /// </summary>
    public void PlayGame()
    {

        PlayerData data = DataCenter.Instance.PlayerData;
        data.curGameLevel = m_curUnlockPass;
        data.PassInfo[m_curUnlockPass] = 0;
        DataCenter.Instance.PlayerData = data;
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.UnlockLevelPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.LevelInfoPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.Common2Panel);
    }

    private void OnButtonLevelUnlockClick(GameObject go)
    {
        // PlayGame runs after PayUnlock regardless of PayUnlock's return value.
        if (EnableUnlock())
        {
            PayUnlock();
            PlayGame();
        }
        else
        {
            ShowTips(TipsContent);
        }
    }

    /// <summary>
    /// Adds role 101 under key 1 and the gold from AddGold, makes the level current and shows the
    /// character panel for key 1 before switching panels; this method charges nothing.
    /// </summary>
    private void OnBuyLevelClick(GameObject go)
    {
        int charId = 1;
        int roleId = 101;
        PlayerData data = DataCenter.Instance.PlayerData;
        data.RoleIdDic.Add(charId, roleId);
        data.GoldNum += AddGold();

        data.curGameLevel = m_curUnlockPass;
        data.PassInfo[m_curUnlockPass] = 0;
        DataCenter.Instance.PlayerData = data;
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.GainCharacterPanel, null, charId);

        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.UnlockLevelPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.LevelInfoPanel);
    }


    /// <summary>
    /// Returns the amount from shop content 3 only when it holds exactly one entry with id 8;
    /// otherwise returns 0.
    /// </summary>
    private int AddGold()
    {
        List<GoodsStruct> goldData = ShopSystemData.Instance.GetMoneycontent(3);
        if (goldData.Count == 1)
        {
            if (goldData[0].id == 8)
            {
                return goldData[0].num;
            }
        }
        return 0;
    }

    private string CharCon()
    {
        // The cast truncates any fractional price; for example, 6.99 becomes 6.
        int _money = (int)ShopSystemData.Instance.GetPrice(8);
        return _money.ToString();
    }



    public void ShowTips(string tips)
    {
        AlertData data = new AlertData();
        data.AlertType = EnumDataDef.AlertType.Tip;
        data.Content = tips;
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, data);
    }
    /// <summary>
    /// Starts as true and clears result for every entry held at or below its required amount,
    /// setting the tip for that kind. A later failing entry overwrites an earlier tip. Keys are
    /// counted with id 0 and materials by their own id. If any entry fails, the check still passes
    /// when the diamond shortfall fits the player's diamonds, and Diamond_Flag records that case.
    /// </summary>
    private bool EnableUnlock()
    {
        bool result = true;
        Diamond_Flag = false;

        string itemInfos = LevelPassData.Instance.GetUnlockConsumptionItem(m_curUnlockPass);
        if (!string.IsNullOrEmpty(itemInfos))
        {
            string[] itemAry = itemInfos.Split('|');
            if (itemAry.Length > 0)
            {
                for (int i = 0; i < itemAry.Length; i++)
                {
                    string[] info = itemAry[i].Split(':');
                    int id = int.Parse(info[0]);
                    int num = int.Parse(info[1]);

                    if (id == 10)
                    {
                        if (SingletonNoMono<UIDataManager>.Instance.GetPlayerGoodCount(EnumDataDef.GoodItemType.Key, 0) <= num)
                        {
                            result = false;
                            TipsContent = "钥匙不足";
                        }
                    }
                    else 
                    {
                        if (SingletonNoMono<UIDataManager>.Instance.GetPlayerGoodCount(EnumDataDef.GoodItemType.Material, id) <= num)
                        {
                            result = false;
                            TipsContent = "材料不足";
                        }
                    }
                   
                }
            }

        }

        if (!result)
        {

            // For example, a shortfall of 30 with 50 diamonds passes with Diamond_Flag set; with
            // 20 diamonds it fails with the diamond tip.
            if (consume_count <= PlayerData.Instance.DiamondNum)
            {
                result = true;
                Diamond_Flag = true;

            }
            else
            {
                TipsContent = "钻石不足";
            }
        }

        return result;
    }

    /// <summary>
    /// Sums (required − held) × unit price over the entries held at or below their requirement,
    /// parsing the unit price from GoodData. An entry held exactly at its requirement adds 0, and
    /// an empty string gives 0.
    /// </summary>
    private int DiamondNumConsume()
    {
        int diamondCost = 0;

        string itemInfos = LevelPassData.Instance.GetUnlockConsumptionItem(m_curUnlockPass);

        if (string.IsNullOrEmpty(itemInfos))
        {
            return 0;
        }
        
        string[] itemAry = itemInfos.Split('|');
      
        if (itemAry.Length > 0)
        {
            for (int i = 0; i < itemAry.Length; i++)
            {
                string[] info = itemAry[i].Split(':');
                int id = int.Parse(info[0]);
                int num = int.Parse(info[1]);
                // Item 10 is the key, counted as in EnableUnlock.
                EnumDataDef.GoodItemType goodType = id == 10 ? EnumDataDef.GoodItemType.Key : EnumDataDef.GoodItemType.Material;

                if (SingletonNoMono<UIDataManager>.Instance.GetPlayerGoodCount(goodType, id) <= num)
                {

                    int ownedCount = SingletonNoMono<UIDataManager>.Instance.GetPlayerGoodCount(goodType, id);
                    int unitPrice = int.Parse(GoodData.Instance.GetPrice(id));
                    diamondCost += (num - ownedCount) * unitPrice;

                    Debug.Log("ConsumeTotal for=" + diamondCost + " temp=" + ownedCount + " tempMul=" + unitPrice);
                }


            }

        }
        return diamondCost;
    }

    /// <summary>
    /// Deducts every entry by passing its negated amount to AddPlayerGood, with keys under id 0,
    /// then charges consume_count diamonds when Diamond_Flag is set. A successful diamond charge
    /// sets result back to true even after a failed item deduction.
    /// </summary>
    private bool PayUnlock()
    {
        bool result = true;
        bool other_paid = false;
        string itemInfos = LevelPassData.Instance.GetUnlockConsumptionItem(m_curUnlockPass);
        if (!string.IsNullOrEmpty(itemInfos))
        {
            string[] itemAry = itemInfos.Split('|');
            if (itemAry.Length > 0)
            {
                for (int i = 0; i < itemAry.Length; i++)
                {
                    string[] info = itemAry[i].Split(':');
                    int id = int.Parse(info[0]);
                    int num = int.Parse(info[1]);

                    if (id == 10)
                    {
                        if (!SingletonNoMono<UIDataManager>.Instance.AddPlayerGood(EnumDataDef.GoodItemType.Key, -num, 0))
                        {
                            TipsContent = "钥匙支付出错";
                            result = false;
                            other_paid = false;
                        }
                        else
                        {
                            other_paid = true;
                        }
                    }
                    else                        
                    {
                        if (!SingletonNoMono<UIDataManager>.Instance.AddPlayerGood(EnumDataDef.GoodItemType.Material, -num, id))
                        {

                            TipsContent = "材料支付出错";
                            result = false;
                            other_paid = false;
                        }
                        else
                        {
                            other_paid = true;
                        }
                    }

                   

                }
            }
        }

        if (Diamond_Flag)
        {
           
            // The check reads PlayerData.Instance, but the deduction is applied to DataCenter's
            // PlayerData and assigned back.
            if (consume_count <= PlayerData.Instance.DiamondNum)
            {
                PlayerData data = DataCenter.Instance.PlayerData;
                data.DiamondNum -= consume_count;
                DataCenter.Instance.PlayerData = data;
                result = true;

            }
            else
            {               
                    TipsContent = "钻石不足";
              
            }
        }

        return result;
    }

    /// <summary>
    /// Clears and drops the tips list; Init creates a new one, so each Hide relies on a preceding
    /// Init.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        tips.Clear();
        tips = null;

    }

    public override void Show()
    {
        base.Show();
    }
}

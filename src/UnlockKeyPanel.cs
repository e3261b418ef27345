/*
 * Panel that offers to unlock the current locked level with keys or, failing that, diamonds.
 * SetStateData fills the texts for an UnLockKey alert: the key count needed, taken from the
 * level's unlock-item string, and the diamond cost, taken from its unlock-consume string. The
 * confirm button runs OnButton_KeySure, which spends keys if enough are held, else diamonds, else
 * opens the shop. Any button press then hides this panel and shows Common2Panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockKeyPanel : UIBoxBase
{
    private Text TitleTxt;
    private Text ButtonTxt;
    private Text Alert0Txt;
    private Text Alert1Txt;
    private Text Alert2Txt;
    private Text Alert3Txt;


    private Image IconBg;
    private AlertData AlertData;
    private string TipsContent;

    private int m_curUnlockPass;
    public override void Init()
    {
        base.Init();

        IconBg = ImgDic["IconInfo_Img"];

        ButtonTxt = TxtDic["Sure_Txt"];
        TitleTxt = TxtDic["Title_Txt"];
        Alert0Txt = TxtDic["Alert0_Txt"];
        Alert1Txt = TxtDic["Alert1_Txt"];
        Alert2Txt = TxtDic["Alert2_Txt"];
        Alert3Txt = TxtDic["Alert3_Txt"];

        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Prompt);

        // Cached at Init; OnButton_KeySure writes this level into curGameLevel and resets its
        // PassInfo entry.
        m_curUnlockPass = DataCenter.Instance.PlayerData.curUnlockPass;        
    }


    public override void Hide()
    {
        base.Hide();
    }


    protected override void ShowAnimation()
    {

     }


    protected override void HideAnimation()
    {

     }


    protected override void OnButtonDown(GameObject go)
    {     
        
        // Only the confirm button spends anything; Clock_Btn just animates and plays a sound.
        if (go.name == "Sure_Btn")
        {
            PanelAnimationUtil.PlayShowAnimation(ButtonDic[go.name].transform, ButtonDic[go.name].transform.name);
			SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button3);

            OnButton_KeySure(go);
        }
        else if (go.name == "Clock_Btn")
        {

            PanelAnimationUtil.PlayShowAnimation(ButtonDic[go.name].transform, ButtonDic[go.name].transform.name);
            SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
        }



        // Runs for every button, including names not matched above, so the panel closes after any
        // press.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.UnlockKeyPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.Common2Panel);


    }

    public override void SetStateData(object data)
    {
        Debug.Log("SetStateData=" + data);

        // Ignored unless data is an AlertData, and only the UnLockKey type fills the texts; other
        // types leave them as they were.
        if (data is AlertData)
        {
            this.AlertData = (AlertData)data;
            EnumDataDef.AlertType type = this.AlertData.AlertType;
            switch (type)
            {              
                case EnumDataDef.AlertType.UnLockKey:


                   TitleTxt.text = UILanguage.KeyLock_Level;
                   ButtonTxt.text = UILanguage.KeyLock_Sure;

                   // With enough keys, Alert0 is blanked and the need line moves to Alert1.
                   // Otherwise Alert0 shows the key need and Alert1 the diamond alternative. For
                   // example, with a cost of 10:3 and 5 keys held, Alert0 is empty and Alert1
                   // shows the need for 3.
                   if (DataCenter.Instance.PlayerData.KeyNum >= int.Parse(KeyInfo_Filter()))
                   {
                       Alert0Txt.text = string.Empty;
                       Alert1Txt.text = string.Format(UILanguage.KeyNeed, KeyInfo_Filter());
                   }
                   else
                   {
                       Alert0Txt.text = string.Format(UILanguage.KeyNeed, KeyInfo_Filter());
                       Alert1Txt.text = string.Format(UILanguage.KeyDescription, DiamondInfo_Filter());
                   }
                   Alert3Txt.text = string.Format(UILanguage.KeyOwnNow, DataCenter.Instance.PlayerData.KeyNum);



                   // Sprite id 10 is the same id KeyInfo_Filter looks for in the cost string.
                   IconBg.overrideSprite = GetSpriteByID(10);
                   if (!IconBg.gameObject.activeInHierarchy)
                   {
                       IconBg.gameObject.SetActive(true);

                   }

                   break;                



            }
        }
    }

    public void OnButton_KeySure(GameObject go)
    {
        // Keys take priority, and diamonds are spent only when keys fall short. Both paid branches
        // write the level into curGameLevel, reset its PassInfo entry to 0, assign PlayerData back
        // to DataCenter and open LevelInfoPanel.
        if (DataCenter.Instance.PlayerData.KeyNum >= int.Parse(KeyInfo_Filter()))
        {
            PlayerData data = DataCenter.Instance.PlayerData;
            data.curGameLevel = m_curUnlockPass;
            data.PassInfo[m_curUnlockPass] = 0;
            // The cost is parsed again from the helper; int.Parse throws if the stored amount is
            // not numeric.
            DataCenter.Instance.PlayerData.KeyNum -= int.Parse(KeyInfo_Filter());
            DataCenter.Instance.PlayerData = data;
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.LevelInfoPanel);
        }
        else if (DataCenter.Instance.PlayerData.DiamondNum >= int.Parse(DiamondInfo_Filter()))
        {
            PlayerData data = DataCenter.Instance.PlayerData;
            data.curGameLevel = m_curUnlockPass;
            data.PassInfo[m_curUnlockPass] = 0;
            DataCenter.Instance.PlayerData.DiamondNum -= int.Parse(DiamondInfo_Filter());
            DataCenter.Instance.PlayerData = data;
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.LevelInfoPanel);

        }
        else
        {           
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.ShopPanel);
        }
            

    }



    /// <summary>
    /// Splits the unlock-item string on ':' and returns the second part only when there are exactly
    /// two parts and the first is 10; anything else yields "0". For example, 10:3 gives 3, while
    /// 10:3|5:2 splits into three parts and gives "0".
    /// </summary>
    public string KeyInfo_Filter()
    {
        string[] itemAry = LevelPassData.Instance.GetUnlockConsumptionItem(PlayerData.Instance.curUnlockPass).Split(':');
        if (itemAry.Length == 2 && itemAry[0] == "10")
        {
            return itemAry[1];
        }

        return "0";
    }

    /// <summary>
    /// Same rule applied to the unlock-consume string with prefix 9; for example, 9:40 gives 40,
    /// and any other shape gives "0".
    /// </summary>
    public string DiamondInfo_Filter()
    {
        string[] itemAry = LevelPassData.Instance.GetUnlockConsume(PlayerData.Instance.curUnlockPass).Split(':');
        if (itemAry.Length == 2 && itemAry[0] == "9")
        {
            return itemAry[1];
        }

        return "0";
    }
}

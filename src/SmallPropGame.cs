/*
 * In-game version of the prop button, with separate count and diamond badges and a cooldown bar.
 * Clicks are ignored while the victory panel is up or the tutorial is unfinished; otherwise
 * EnableUse decides, PayUseProp charges, UIDataManager applies the prop and SetCD starts the
 * cooldown that LateUpdate counts down. Here Sprint can't be bought with diamonds on click, and an
 * unaffordable prop opens a purchase screen. runFunction performs the same use sequence without
 * any of these checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmallPropGame : MonoBehaviour {
    float m_fCDStartTime;   // 道具CD开始时间
    float m_fCDTime;        // 道具CD时间
    Text m_tInfo;           // 道具信息text

    // 道具id
    public int Id;                  // 道具编号
    // 道具类型
    public ItemType curItemType;    // 道具类型

    // 钻石
    Transform m_Diamond_Img;
    Text m_Diamond_Txt;

    // 数字
    Transform m_numf_Img;
    Text m_numf_Txt;

    // CD 进度条
    Image m_CD_Img;
    bool m_bEnable = true;  // 道具是否可使用
    private readonly static int OwnCount = 2;

    void Awake() {
        m_Diamond_Img = transform.Find("Diamond_Img");
        // Diamond_Txt and numf_Txt are looked up under their badge objects, so the hierarchy must
        // nest them there.
        m_Diamond_Txt = m_Diamond_Img.Find("Diamond_Txt").gameObject.GetComponent(typeof(Text)) as Text;
        
        m_numf_Img = transform.Find("numf_Img");
        m_numf_Txt = m_numf_Img.Find("numf_Txt").gameObject.GetComponent<Text>();

        m_CD_Img = transform.Find("CD_Img").gameObject.GetComponent<Image>();

    }

    void Start() {
        m_CD_Img.gameObject.SetActive(false);
        EventTriggerListener.Get(gameObject).onClick = OnUsePropClick;
    }

    void OnDisable() {

    }

    void OnEnable() {
        // Re-enabling the object clears any running cooldown and hides the bar, so a reshown
        // button is usable at once.
        m_bEnable = true;
        m_CD_Img.gameObject.SetActive(false);
    }

    public void SetShowNum(ItemType itemType, int Num) {
        if (Num > 0) {
            m_numf_Img.gameObject.SetActive(true);
            m_numf_Txt.text = Num.ToString();
            m_Diamond_Img.gameObject.SetActive(false);
        } else if(itemType == ItemType.Sprint){
            m_Diamond_Img.gameObject.SetActive(false);
            m_numf_Img.gameObject.SetActive(false);
        } else {
            m_Diamond_Img.gameObject.SetActive(true);
            m_Diamond_Txt.text = ConsumeToNum(PropData.Instance.GetConsume(Id));
            m_numf_Img.gameObject.SetActive(false);
        }
    }

    // 显示CD
    void LateUpdate() {
        if (!m_bEnable) {
            float fElapsedTime = Time.time - m_fCDStartTime;
            if (fElapsedTime > m_fCDTime) {
                m_bEnable = true;
                m_CD_Img.gameObject.SetActive(false);
            }
            // Same linear fill as the cooldown math: a 6 s cooldown with 3 s elapsed gives 0.5.
            m_CD_Img.fillAmount = 1 - fElapsedTime / m_fCDTime;
        }
    }

    // 设置CD
    public void SetCD(float fCDTime) {
        if (fCDTime > 0) {
            m_fCDStartTime = Time.time;
            m_bEnable = false;
            m_fCDTime = fCDTime;
            m_CD_Img.gameObject.SetActive(true);
        }
    }

    void OnUsePropClick(GameObject go) {
        // Returns before the click sound when the victory panel flag is set or the tutorial isn't
        // finished.
        if (PlayerData.Instance.VictoryPanel_flag || !MonoSingleton<TutorialManager>.Instance.pFinish) return; 
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
        
        bool canUse= EnableUse();
        if (m_bEnable && canUse) {
            PayUseProp();                                       //支付、扣除道具            
            SingletonNoMono<UIDataManager>.Instance.UseProp(curItemType);   //使用道具            
            int cdTime = PropData.Instance.GetCdTime(Id);       //获得CD时间
            Debug.Log("cd = " + cdTime);
            SetCD(cdTime);                                      //设置CD
        } else if(!canUse){
            AlertUI();
        }
    }

    void AlertUI(int id = 0) {
        // Sprint opens SprintPanel; every other item type goes to GiftManager's ShowZuanShiGift.
        if (curItemType == ItemType.Sprint) {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.SprintPanel, null, null);
        } else {
            SingletonNoMono<GiftManager>.Instance.ShowZuanShiGift();
        }
    }

    // 是否能使用道具
    bool EnableUse() {        
        bool enable = true;
        int propOwnCount = 0;
        int consume = int.Parse(ConsumeToNum(PropData.Instance.GetConsume(Id)));
        PlayerData playerData = DataCenter.Instance.PlayerData;
        switch (curItemType) {
            case ItemType.Magnet:
                propOwnCount = playerData.Magnet; break;
            case ItemType.Sprint:
                propOwnCount = playerData.Sprint; break;
            default: break;
        }
        // Sprint needs an owned item; other types also pass when diamonds cover the cost, e.g. 0
        // magnets, 40 diamonds, cost 30 passes.
        if (curItemType == ItemType.Sprint) {
            if (propOwnCount <= 0) {
                //道具不足
                enable = false;
            }
        } else if (propOwnCount <= 0 && playerData.DiamondNum < consume) {
            enable = false;
        } 
        return enable;
    }

    bool PayUseProp() {
        bool payBool = false;
        int propOwnCount = 0;
        int consume = int.Parse(ConsumeToNum(PropData.Instance.GetConsume(Id)));
        PlayerData playerData = DataCenter.Instance.PlayerData;
        // Spends one owned item if any, else deducts consume diamonds when enough remain; the
        // click path reaches this only after EnableUse passed.
        switch (curItemType) {
            case ItemType.Magnet:
                if (playerData.Magnet > 0) {
                    playerData.Magnet--;
                    payBool = true;
                }
                break;
            case ItemType.Sprint:
                if (playerData.Sprint > 0) {
                    playerData.Sprint--;
                    payBool = true;
                }
                break;
            default: break;
        }
        if (!payBool && playerData.DiamondNum >= consume ) {
            playerData.DiamondNum -= consume;
            DataCenter.Instance.PlayerData = playerData;
            payBool = true;
        }
        DataCenter.Instance.PlayerData = playerData;
        return payBool;
    }


    

    string ConsumeToNum(string consume) {
        if (string.IsNullOrEmpty(consume)) {
            return "0";
        }
        string[] consumeSplit = consume.Split(':');
        // Gives the second colon-separated field, e.g. "a:15" yields "15"; null, empty or
        // colon-free strings yield "0".
        if (consumeSplit.Length >= 2) {
            return consumeSplit[1];
        }
        return "0";
    }

    
    
    /// <summary>
    /// Runs the use sequence without checking the victory flag, tutorial, cooldown or EnableUse;
    /// PayUseProp's result is ignored, so the prop applies even when nothing was paid.
    /// </summary>
    public void runFunction() {

        PayUseProp();
        SingletonNoMono<UIDataManager>.Instance.UseProp(curItemType);
        int cdTime = PropData.Instance.GetCdTime(Id);
        SetCD(cdTime);

    }
}

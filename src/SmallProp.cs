/*
 * Drives a clickable prop button that shows either how many of the prop the player owns or its
 * diamond cost, and runs a cooldown mask after each use. A click passes only when no cooldown is
 * running and EnableUse allows it. PayUseProp then spends one owned item or, failing that,
 * diamonds, before UIDataManager applies the prop and SetCD starts the timer. LateUpdate alone
 * ends the cooldown, shrinking the mask fill until time runs out. Diamond costs come from PropData
 * strings read through ConsumeToNum.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmallProp : MonoBehaviour {
    public int Id;                  // 道具编号

    private Image m_iCDImg;         // 道具CD遮罩
    private float m_fCDStartTime;   // 道具CD开始时间
    private float m_fCDTime;        // 道具CD时间
    private bool m_bEnable = true;  // 道具是否可使用

    private Text m_tInfo;           // 道具信息text

    public ItemType curItemType;    // 道具类型

    private readonly static int OwnCount = 2;


    private Image m_IDiamondIcon;   // 钻石

    void Awake() {
        // The prefab must have CDImg, InfoText and Diamond children with these components; the
        // click handler is bound here in Awake too.
        m_iCDImg = transform.FindChild("CDImg").GetComponent<Image>();
        m_tInfo = transform.Find("InfoText").GetComponent<Text>();
        m_IDiamondIcon = transform.FindChild("Diamond").GetComponent<Image>();
        EventTriggerListener.Get(gameObject).onClick = OnUsePropClick;
    }

    void Start() {
        m_iCDImg.gameObject.SetActive(false);
    }

    public void SetShowNum(ItemType itemType, int Num) {
        // A positive count is shown with the diamond icon hidden; zero or less shows the icon
        // beside the parsed diamond cost instead.
        if (Num > 0) {
            m_IDiamondIcon.gameObject.SetActive(false);
            m_tInfo.text = Num.ToString();
        } else {
            m_IDiamondIcon.gameObject.SetActive(true);
            m_tInfo.text = ConsumeToNum(PropData.Instance.GetConsume(Id));
        }
    }

    // 显示CD
    void LateUpdate() {
        if (!m_bEnable) {
            float fElapsedTime = Time.time - m_fCDStartTime;
            if (fElapsedTime > m_fCDTime) {
                m_bEnable = true;
                m_iCDImg.gameObject.SetActive(false);
            }
            // Mask fill falls linearly from 1; with a 10 s cooldown and 4 s elapsed it is 1 - 4/10
            // = 0.6.
            m_iCDImg.fillAmount = 1 - fElapsedTime / m_fCDTime;
        }
    }

    // 设置CD
    public void SetCD(float fCDTime) {
        // A cooldown of zero or less starts no mask and leaves the prop usable.
        if (fCDTime > 0) {
            m_fCDStartTime = Time.time;
            m_bEnable = false;
            m_fCDTime = fCDTime;
            m_iCDImg.gameObject.SetActive(true);
        }
    }

    void OnUsePropClick(GameObject go) {
        if (m_bEnable && EnableUse(curItemType)) {
            if (!PayUseProp(curItemType)) {
                //消费不足
                return;
            }
            SingletonNoMono<UIDataManager>.Instance.UseProp(curItemType);
            int cdTime = PropData.Instance.GetCdTime(Id);
            SetCD(cdTime);
        } else {
            // Reached both while on cooldown and when the player can't pay, so either case shows
            // the alert.
            AlertUI();
        }
    }

    void AlertUI(int id = 0) {
        AlertData alertData = new AlertData();
        // Only Magnet and Sprint set an alert type; any other item type keeps AlertData's default.
        if (curItemType == ItemType.Magnet) {
            alertData.AlertType = EnumDataDef.AlertType.Magnet;
        } else if (curItemType == ItemType.Sprint) {
            alertData.AlertType = EnumDataDef.AlertType.Sprint;
        }
        alertData.Id = Id;
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, alertData);
    }

    // 是否能使用道具
    bool EnableUse(ItemType itemType) {
        bool enable = true;
        int propOwnCount = 0;
        int consume = int.Parse(ConsumeToNum(PropData.Instance.GetConsume(Id)));
        PlayerData playerData = DataCenter.Instance.PlayerData;
        switch (itemType) {
            case ItemType.Magnet:
                propOwnCount = playerData.Magnet; break;
            case ItemType.Sprint:
                propOwnCount = playerData.Sprint; break;
            default: break;
        }
        // Use is refused only when none are owned and diamonds fall short, e.g. 0 owned, 10
        // diamonds, cost 30.
        if (propOwnCount <= 0 && playerData.DiamondNum < consume) {
            enable = false;

        }
        return enable;
    }

    /// <summary>
    /// Owned items are spent before diamonds; with 0 magnets, 50 diamonds and cost 30, diamonds
    /// drop to 20 and it returns true. Types other than Magnet and Sprint can only be paid with
    /// diamonds.
    /// </summary>
    bool PayUseProp(ItemType itemType) {
        bool payBool = false;
        int propOwnCount = 0;
        int consume = int.Parse(ConsumeToNum(PropData.Instance.GetConsume(Id)));
        PlayerData playerData = DataCenter.Instance.PlayerData;
        switch (itemType) {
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
        if (!payBool && playerData.DiamondNum >= int.Parse(ConsumeToNum(PropData.Instance.GetConsume(Id)))) {
            playerData.DiamondNum -= int.Parse(ConsumeToNum(PropData.Instance.GetConsume(Id)));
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
        // Returns the second colon-separated field, e.g. "a:30" gives "30"; null, empty or
        // colon-free input gives "0".
        string[] consumeSplit = consume.Split(':');
        if (consumeSplit.Length >= 2) {
            return consumeSplit[1];
        }
        return "0";
    }
}

/*
 * Shows one level button by reading the level's star count, the unlocked-level limit and a lock
 * flag from the shared player and level data. It uses them to set the number label, a lock or
 * unlock sprite and up to three stars. SetShopItem must run before any click, because the click
 * handler decides only from the values cached there. Before it opens a panel, the handler writes
 * the chosen level back into the player data.
 */
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using EnumDataDef;

public class ShopItem : MonoBehaviour
{

    private Text m_tLevelName;

    private List<GameObject> m_lStars = new List<GameObject>();

    private LevelRoleDataStruct m_liLevelItem;

    private Button m_BtnLevel;

    public Sprite UnlockImage;
    public Sprite LockImage;

    private Image ShowImage;

    private int m_starNum;
    private int m_bLocked;
    private int m_iIndex = 1;//关数
    //解锁数
    private int curUnlockPass = 1;



    void Awake()
    {
    }

    void Start()
    {
        // The click listener is attached in Start, so m_BtnLevel must already be set by then.
        EventTriggerListener.Get(m_BtnLevel.gameObject).onClick = BTN_OpenLevelInfo_OnClick;
    }

    void Update()
    {

    }

    void SafeCheck<T>(T value)
    {
        // For a non-nullable value type T this test is always false, so only null references are
        // logged.
        if (value == null)
        {
            UnityEngine.Debug.LogError(typeof(T).Name + " is null");
        }
    }
    /// <summary>
    /// 设置关卡序号
    /// </summary>
    /// <param name="iLevelIndex"></param>
	private void SetLevelIndex(int iLevelIndex = 1)
    {
        StringBuilder tLevelNameBuilder = new StringBuilder();
        tLevelNameBuilder.Append(iLevelIndex);
        m_tLevelName.text = tLevelNameBuilder.ToString();
    }
    /// <summary>
    /// 设置关卡样式
    /// </summary>
    /// <param name="i">关卡索引</param>
    public void SetShopItem(int i)
    {
        m_iIndex = i; //在关卡列表中的下标，1开始
                      //状态
        m_starNum = DataCenter.Instance.PlayerData.PassInfo[i];
        //解锁
        curUnlockPass = DataCenter.Instance.PlayerData.curUnlockPass;
        //1锁定  0解锁
        m_bLocked = LevelPassData.Instance.GetUnlock(i);//关卡是否解锁 
        SetLevelIndex(i);
        // A level beyond the unlocked limit gets the lock sprite; with a limit of 5, levels 6 and
        // up are locked.
        if (curUnlockPass < m_iIndex)
        {
            ShowImage.overrideSprite = LockImage;
        }
        else
        {
            ShowImage.overrideSprite = UnlockImage;
        }
        // Star k shows when the count exceeds k: a count of 2 shows the first two stars, and a
        // count of 0 or -1 shows none.
        m_lStars[0].SetActive(0 < m_starNum);
        m_lStars[1].SetActive(1 < m_starNum);
        m_lStars[2].SetActive(2 < m_starNum);
    }

    /// <summary>
    /// 进入关卡信息界面。
    /// </summary>
    /// <param name="go"></param>
    private void BTN_OpenLevelInfo_OnClick(GameObject go)
    {
        // This is the same test as the sprite choice and uses the limit cached by SetShopItem, so
        // a level shown as locked ignores clicks.
        if (curUnlockPass < m_iIndex)
            return;
        if (m_bLocked == 1)
        {
            // With the flag at 1, a count of -1 makes this level the new unlock limit and opens
            // the unlock panel instead of the level info.
            if (m_starNum == -1)
            {
                DataCenter.Instance.PlayerData.curUnlockPass = m_iIndex;
                SingletonNoMono<UIManager_old>.Instance.ShowUI(UI_NAME.UnlockLevelPanel);
            }

            else
            {
                // Level and Chase mode are stored before the info panel opens, so that panel can
                // read them.
                DataCenter.Instance.PlayerData.curGameLevel = m_iIndex;
                DataCenter.Instance.PlayerData.curGameMode = GameMode.Chase;
                Debug.Log("<color=red>点击关卡：" + DataCenter.Instance.PlayerData.curUnlockPass + "</color>");
                SingletonNoMono<UIManager_old>.Instance.ShowUI(UI_NAME.LevelInfoPanel);
            }
        }
        else
        {
            DataCenter.Instance.PlayerData.curGameLevel = m_iIndex;
            DataCenter.Instance.PlayerData.curGameMode = GameMode.Chase;
            Debug.Log("<color=red>点击关卡：" + DataCenter.Instance.PlayerData.curUnlockPass + "</color>");
            SingletonNoMono<UIManager_old>.Instance.ShowUI(UI_NAME.LevelInfoPanel);
        }
    }


}

/*
 * Death screen that offers a paid revive. It shows the dead character model, the revive price and
 * a countdown of child images; when the countdown runs out, the panel closes and returns to the
 * main screen. Awake caches children and OnEnable places the dialog by game mode and fills in the
 * scores. Init sets the price text, plays the fail sound, shows the model a frame later and
 * registers for purchase callbacks, which Hide removes. A successful purchase stops the countdown,
 * refills HP and MP and resumes the game; the close button leaves for the main screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Common.Language;


public class Resurrection : UIBoxBase, IPurchase
{
    private Transform m_tResurrectionContentTansf; //对话框
    private Vector3 m_vResurrectionContentVec3;
    private Transform m_tGradeTransf; //积分
    /// <summary>
    /// Offset added to the dialog's stored position outside Classic mode, where the score block is
    /// hidden.
    /// </summary>
    private Vector3 m_vRelativeVec3 = new Vector3(0f, -37f, 0f);
    private Text m_tHuihua;
    private Text m_tHistoryBestGrade;
    private Text m_tCurGrade;
    private Text m_tPrice;
    private Transform m_QuicklyResurrection;       //快速复活按钮
    private Transform m_Num;
    private Transform ShowModelPoint;

    /// <summary>
    /// Reused builders for the two score lines; SetGrade clears and refills them.
    /// </summary>
    StringBuilder m_sbCurGradeStr = new StringBuilder("目前得分：8888");
    StringBuilder m_sbHisGradeStr = new StringBuilder("您的最高得分：9999");

    public List<Sprite> m_CounterCountSp = new List<Sprite>();

    /// <summary>
    /// index is the countdown child currently shown and scale is its current size. Both return to
    /// child 0 and 1.2 in Awake, in Hide, and when the countdown or a purchase ends.
    /// </summary>
    int index;
    private float scale=1.2f;
    void Awake()
    {

        m_tResurrectionContentTansf = transform.Find("DuiHuaKuang_Help");
        SafeCheck<Transform>(m_tResurrectionContentTansf);

        m_tHuihua = transform.Find("DuiHuaKuang_Help/DuiHuaKuang_Content").GetComponent<Text>();
        SafeCheck<Text>(m_tHuihua);

        m_tPrice = transform.FindChild("Price_Content").GetComponent<Text>();
        SafeCheck<Text>(m_tPrice);


        if (null != m_tResurrectionContentTansf)
        {
            // Keeps the dialog's authored position so OnEnable applies the offset from that
            // position instead of adding it again on every enable.
            m_vResurrectionContentVec3 = m_tResurrectionContentTansf.localPosition;
        }

        m_tGradeTransf = transform.FindChild("DuiHuaKuang_Grade");
        SafeCheck<Transform>(m_tGradeTransf);
        m_tHistoryBestGrade = transform.FindChild("DuiHuaKuang_Grade/HistoryBestGrade").GetComponent<Text>();
        SafeCheck<Text>(m_tHistoryBestGrade);
        m_tCurGrade = transform.FindChild("DuiHuaKuang_Grade/CurGrade").GetComponent<Text>();
        SafeCheck<Text>(m_tCurGrade);

        m_QuicklyResurrection = transform.Find("QuicklyResurrection");
        if (null != m_QuicklyResurrection)
        {
            // The quick-revive button reacts on press down, not on click.
            EventTriggerListener.Get(m_QuicklyResurrection.gameObject).onDown = QuickResurrection;
        }

        m_Num = transform.FindChild("CounterCount/CircleRound_Img");
        SafeCheck<Transform>(m_Num);

        index = 0;
        scale = 1.2f;
    }
    public override void Init()
    {
        base.Init();

        // The tip image is visible only when the system caller returns 1.
        ImgDic["Text_Img"].gameObject.SetActive(1 == SingletonNoMono<SystemCaller>.Instance.ShowTip_Function());

        // The price text is shop entry 15 followed by a fixed suffix.
        TxtDic["Resurrection_Txt"].text = ShopSystemData.Instance.GetPrice (15).ToString() + "元复活";

        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Fail);

        ShowModelPoint = transform.Find("ShowModelPoint");

        // The model is shown from a coroutine, so it appears at least one frame after Init.
        StartCoroutine("InitModelPanel");

        MonoSingleton<PurchaseManager>.Instance.RegisterNotify(this);
    }

    protected override void OnButtonDown(GameObject go)
    {
        if (go.name == "Close_Btn")
        {
            SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.ResurrectionPanel);
            MonoSingleton<GameSceneManager>.Instance.LoadScene("MainScreen");
            SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.PrimaryMenu);
        }
    }

    IEnumerator InitModelPanel()
    {
        yield return null;

        PositionData pos = new PositionData();

        pos.Position = ShowModelPoint.position;
        pos.modeState = "IsDead";
        pos.depth = true;


        // Hiding and then showing makes the character panel open afresh with this death pose and
        // position, even if it was already showing.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.ShowCharacterPanel);
        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.ShowCharacterPanel, null, pos);

        yield return null;
    }

    public override void Hide()
    {
        base.Hide();
        // Resetting here makes the next opening start the countdown from the first child at full
        // size.
        index = 0;
        scale = 1.2f;

        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.ShowCharacterPanel);
        MonoSingleton<PurchaseManager>.Instance.UnRegisterNotify(this);

        
    }

    void Start()
    {

    }


    void Update()
    {
        // The countdown advances every frame while this object is active.
        StartNumFlash();
    }

    void StartNumFlash()
    {
        if (index < m_Num.childCount)
        {
            m_Num.GetChild(index).gameObject.SetActive(true);
            m_Num.GetChild(index).localScale = new Vector3(scale, scale, scale);
            // Each child shrinks by 0.2 per second from 1.2 to below 1, so it lasts about one
            // second; with ten children the player has about ten seconds.
            scale -= Time.deltaTime * 0.2f;
            if (scale < 1f)
            {
                m_Num.GetChild(index).gameObject.SetActive(false);
                scale = 1.2f;
                index++;
                // After the last child the countdown resets and the panel leaves for the main
                // screen, by the same path as the close button.
                if (m_Num.childCount == index)
                {
                    index = 0;
                    scale = 1.2f;

                    SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.ResurrectionPanel);
                    MonoSingleton<GameSceneManager>.Instance.LoadScene("MainScreen");
                    SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.PrimaryMenu);
                }
            }
        }
    }

    void OnEnable()
    {
        if (DataCenter.Instance.PlayerData.curGameMode == EnumDataDef.GameMode.Classic)
        {
            m_tResurrectionContentTansf.localPosition = m_vResurrectionContentVec3;

            m_tGradeTransf.gameObject.SetActive(true);
        }
        else
        {
            // Outside Classic mode the dialog moves down 37 units and the score block is hidden.
            m_tResurrectionContentTansf.localPosition = m_vResurrectionContentVec3 + m_vRelativeVec3;
            m_tGradeTransf.gameObject.SetActive(false);
            m_tCurGrade.text = m_sbCurGradeStr.ToString();
            m_tHistoryBestGrade.text = m_sbHisGradeStr.ToString();
        }
        // Scores are rebuilt on every enable.
        SetGrade(GameData.Instance.curCredit, DataCenter.Instance.PlayerData.maxCredit);
    }

    public void SetGrade(int iCurGrade, int iHistoryBestGrade = 9999)
    {
        m_sbCurGradeStr.Remove(0, m_sbCurGradeStr.Length);
        m_sbCurGradeStr.Append("目前得分：");
        m_sbCurGradeStr.Append(GameData.Instance.curCredit.ToString());

        // A new best is written back to player data before the best line is built. For example, a
        // current score of 120 over a best of 100 makes both lines show 120.
        if (DataCenter.Instance.PlayerData.maxCredit < GameData.Instance.curCredit)
        {
            DataCenter.Instance.PlayerData.maxCredit = GameData.Instance.curCredit;
        }
        m_sbHisGradeStr.Remove(0, m_sbHisGradeStr.Length);
        m_sbHisGradeStr.Append("您的最高得分：");
        m_sbHisGradeStr.Append(DataCenter.Instance.PlayerData.maxCredit);

        // The texts are written only while the score block is visible; the builders are updated
        // either way.
        if (m_tGradeTransf.gameObject.activeSelf)
        {
            m_tCurGrade.text = m_sbCurGradeStr.ToString();
            m_tHistoryBestGrade.text = m_sbHisGradeStr.ToString();
        }
    }

 //点击快速复活按钮
    private void QuickResurrection(GameObject go)
    {
        // Places an order; its result arrives through the purchase callbacks registered in Init.
        MonoSingleton<PurchaseManager>.Instance.OrderItem(7);
  
    }

    public void onPurchaseSuccessed(int type)
    {
        Debug.Log("Successed");
        // Hides the current countdown child and restores its size, then restarts the countdown
        // state from the beginning.
        if (index < m_Num.childCount)
        {
            m_Num.GetChild(index).gameObject.SetActive(false);
            m_Num.GetChild(index).localScale = new Vector3(1f, 1f, 1f);
            index = 0;
            scale = 1.2f;
        }

        // 复活界面消失
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.ShowCharacterPanel);
        // HP and MP are refilled before the game is resumed.
        DataCenter.Instance.GameData.curHP = DataCenter.Instance.GameData.maxHP;
        DataCenter.Instance.GameData.curMP = DataCenter.Instance.GameData.maxMP;
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.ResurrectionPanel);
        // 复活
        GameController.instance.GameRecover();
    }

    public void onPurchaseFailed()
    {
        // A failed purchase leaves the countdown running, so the panel still times out to the main
        // screen.
        Debug.Log("Failed");
    }


}

/*
 * In-game item panel that keeps displayed item counts in step with player data. It caches three
 * large item buttons on creation and two small item counters on Init. Init subscribes to
 * player-data changes and calls the handler once with null so counts appear immediately; Hide
 * unsubscribes. OnCreate must run before Init, because Init uses the large-button fields.
 */
using UnityEngine;
using Common.Tool.Message;

public class PropPanel : UIBoxBase
{
    private SmallPropGame m_spMagnet;
    private SmallPropGame m_spSprint;

    private BigProp m_Blood;
    private BigProp m_Energy;
    private BigProp m_Sprint;

    public override void OnCreate()
    {
        m_Blood = transform.Find("BigProp1_Btn").GetComponent<BigProp>();
        m_Energy = transform.Find("BigProp2_Btn").GetComponent<BigProp>();
        m_Sprint = transform.Find("BigProp3_Btn").GetComponent<BigProp>();
    }

    public override void Init()
    {
        base.Init();
        m_spMagnet = transform.Find("SmallProp_1").GetComponent<SmallPropGame>();
        m_spSprint = transform.Find("SmallProp_2").GetComponent<SmallPropGame>();

        // The large item buttons are visible only once the tutorial is finished.
        m_Blood.gameObject.SetActive(MonoSingleton<TutorialManager>.Instance.pFinish);
        m_Energy.gameObject.SetActive(MonoSingleton<TutorialManager>.Instance.pFinish);
        m_Sprint.gameObject.SetActive(MonoSingleton<TutorialManager>.Instance.pFinish);

        BindingWatcher.Instance.Watch(BindingDataBase.ClassType.PlayeData, OnPlayeDataHandler);
        // Passing null is fine because the handler ignores its argument and reads DataCenter
        // directly.
        OnPlayeDataHandler(null);
    }

    protected override void ShowAnimation()
    {
    }

    protected override void HideAnimation()
    {
    }

    public override void Hide()
    {
        base.Hide();
        BindingWatcher.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, OnPlayeDataHandler);
    }

    protected override void OnButtonDown(GameObject go)
    {
        // Every button press is forwarded to the BigProp on the pressed object, so each button
        // routed here needs that component.
        go.GetComponent<BigProp>().OnBigPropClick(go);
    }

    void Awake()
    {
    }

    void Start()
    {
        
    }



    void OnPlayeDataHandler(object param)
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;

        m_spMagnet.SetShowNum(ItemType.Magnet, playerData.Magnet);
        m_spSprint.SetShowNum(ItemType.Sprint, playerData.Sprint);

        m_Blood.SetShowNum();
        m_Energy.SetShowNum();
        m_Sprint.SetShowNum();
    }
}

/*
 * Renders the currently selected character into a RawImage through a ShowCharacterUnit and redraws
 * it whenever player data changes. Init must come first, because it creates the unit and registers
 * the watcher. SetStateData then positions the image and supplies the mode, and Hide unregisters
 * the watcher and disposes of the unit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using EnumDataDef;
using UnityEngine.EventSystems;
using PathologicalGames;
using DG.Tweening;

/// <summary>
///选择人物界面展示的人物， 第二个选择人物界面的展现人物
/// </summary>
public class ShowCharacterPanel : UIBoxBase
{
    private List<Transform> m_tShowRoles = new List<Transform>();

    private List<Animator> m_AniShowRoles = new List<Animator>();
    //当前展示角色索引
    private int m_iCurRoleIndex = 0;

    Transform rawImageTrans;

    string modState;

    Canvas depthCan;
    bool depth;
    ShowCharacterUnit mShowCharUnit;
    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        base.Init();
        depthCan = GetComponent(typeof(Canvas)) as Canvas;
        SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.PlayeData, SetShowRole);

        gameObject.SetActive(true);

        rawImageTrans = transform.Find("RawImage");

        mShowCharUnit = new ShowCharacterUnit();
        // A new 512 by 512 unit is made on each Init; Hide destroys it, so Init must run again
        // before the panel can draw.
        mShowCharUnit.Init(rawImageTrans.GetComponent<RawImage>(), 512, 512);
    }

    protected override void ShowAnimation()
    {

    }

    protected override void HideAnimation()
    {

    }

    public override void OnCreate()
    {
    }

    public override void SetStateData(object data)
    {
        base.SetStateData(data);

        PositionData pData = data as PositionData;

        // Any other data type leaves the position and mode unchanged and triggers no redraw.
        if (pData != null)
        {
            rawImageTrans.position = pData.Position;
            modState = pData.modeState;
            depth = pData.depth;
            SetShowRole(null);
        }
    }

    private void SetShowRole(object Parameter)
    {
        m_iCurRoleIndex = DataCenter.Instance.PlayerData.SelecCorrect;

        if (mShowCharUnit != null)
        {
            // The character id is the selected index times 100 plus 1, so index 3 gives 301.
            mShowCharUnit.SwitchCharacter(m_iCurRoleIndex * 100 + 1, modState);
        }
        depthCan.overrideSorting = false;
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, SetShowRole);
        if(mShowCharUnit!=null)
        {
            mShowCharUnit.Destroy();
        }
        // Nulling the field makes later SetShowRole calls skip the switch.
        mShowCharUnit = null;
    }
}

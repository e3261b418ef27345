/*
 * Builds the level strip of the shop. Init sizes the scroll content from the player's highest
 * level. Each item spawned from the shared UI pool is parented to the grid one spacing step to the
 * right of the previous one. Start must run before Init, since it fetches the pool, ScrollRect and
 * grid that Init and the placement code use.
 */
using System;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using EnumDataDef;
using DG.Tweening;
/// <summary>
/// 
/// 商店的滑动控制脚本
/// 
/// </summary>
public class ShopScrollRectControl : UIBoxBase
{
    private float step = 0;
    public int passNum = 30;//关卡数
    public int space = 230;//每关之间的距离
    public float stepFat = 3f;//滑动计算值
    public Vector3 firstPos = new Vector3(160, 0, 0);

    private float stepPos;
    private ScrollRect scrollRect;
    private Transform grid;
    private Vector3 nextPos = Vector3.zero;
    private Vector3 deltaPos;
    /// <summary>
    /// 关卡滚动条对象池
    /// </summary>
    private SpawnPool pool = null;
    /// <summary>
    /// Static handle set in Start; it points at the most recently started instance.
    /// </summary>
    public static ShopScrollRectControl Instance = null;
    void Awake()
    {
        SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.PlayeData, OnShopDataHandler);
    }
    void Start()
    {
        Instance = this;
        pool = PoolManager.Pools["UIItemsPool"];   //获取UIItemsPool对象池
        scrollRect = transform.GetComponent<ScrollRect>();
        grid = transform.Find("MoneyShopGrid");
    }


    /// <summary>
    /// 初始化数据之后执行
    /// </summary>
    public void Init()
    {
        nextPos = firstPos;
        passNum = DataCenter.Instance.PlayerData.maxPass;
        // For example, 30 levels with stepFat 3 gives a step of 0.1.
        step = 1f / passNum;
        step = step * stepFat;
        //加载grid
        grid.GetComponent<RectTransform>().sizeDelta = new Vector2(firstPos.x + passNum * space, 300);

    }

    private void addItem()
    {
        for (var i = 1; i <= passNum; i++)
        {
            var t = pool.Spawn("ShopItem");
            GameObject go = addChild(t, grid);
            go.SetActive(true);
        }
    }

    public void Recycle(Transform item)
    {
        pool.Despawn(item);
    }

    public override void Hide()
    {
        base.Hide();
        // This pairs with the Watch in Awake, so a hidden panel stops receiving player-data
        // updates.
        SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, OnShopDataHandler);
    }

    /// <summary>
    /// 关卡解锁后，数据刷新，进而执行
    /// </summary>
    /// <param name="param"></param>
    private void OnShopDataHandler(System.Object param)
    {
        PlayerData pd = DataCenter.Instance.PlayerData;

    }
    public GameObject addChild(Transform item, Transform parent)
    {
        if (item == null || parent == null) return null;
        // Passing false keeps local values, so the position set next is relative to the grid.
        item.SetParent(parent, false);
        item.localPosition = nextPos;
        item.localScale = Vector3.one;
        ///关卡间距
        nextPos.x += space;
        // Integer Range excludes its upper bound, so later items sit between -10 and 39, while the
        // first keeps firstPos.y.
        nextPos.y = UnityEngine.Random.Range(-10, 40);
        return item.gameObject;
    }
}

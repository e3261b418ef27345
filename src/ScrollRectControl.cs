/*
 * Builds the horizontal level map. Init sizes the scroll content for PlayerData.maxPass levels.
 * addItem then spawns one pooled Level per number, places each through addChild in a zig-zag and
 * scrolls to the current unlock progress. Update shifts the background against the scroll
 * position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class ScrollRectControl : UIBoxBase,IDragHandler
{
    /// <summary>
    /// Set in Init, so it refers to the most recently initialized instance.
    /// </summary>
    public static ScrollRectControl Instance = null;

    private Scrollbar bar;
    public int passNum = 30;
    public int space = 230;
    private float step;
    public float stepFat = 3f;
    public Vector3 firstPos = new Vector3(160f,0f,0f);
    /// <summary>
    /// Position for the next item; Init resets it to firstPos and addChild advances it.
    /// </summary>
    private Vector3 nextPos = Vector3.zero;
    private float stepPos;
    private ScrollRect scrollRect;
    private List<Level> m_lLevels = new List<Level>();
    private Transform grid;
    private Vector3 deltaPos;
    private PathologicalGames.SpawnPool pool;
    /// <summary>
    /// Its sign flips after each placed item, which alternates the vertical offset.
    /// </summary>
    private int vertOffset = 30;
    private float horzOffset;

	private Transform BG;
	private int Level_Info;

    public override void Init()
    {
        base.Init();
		SingletonNoMono<BindingWatcher>.Instance.Watch(BindingDataBase.ClassType.PlayeData, 	OnPlayerDataHandler);
        Instance = this;
        pool = PathologicalGames.PoolManager.Pools["UIItemsPool"];
        scrollRect = transform.GetComponent<ScrollRect>();
        grid = transform.Find("Viewport/Content");
        bar = transform.FindChild("Scrollbar").GetComponent<Scrollbar>();
		BG = transform.Find ("BG");
        nextPos = firstPos;
		// The level count comes from maxPass and replaces the inspector value.
		passNum = DataCenter.Instance.PlayerData.maxPass;
        step = 1f / (passNum);
        step *= stepFat;
        // The content width covers every slot; 30 levels with space 230 and firstPos.x 160 give
        // 160 + 6900 = 7060.
        grid.GetComponent<RectTransform>().sizeDelta = new Vector2(firstPos.x + passNum * space, 300f);
        addItem();
    }

	protected override void ShowAnimation()
	{
	}
    
	protected override void HideAnimation()
	{
	}

    public void OnDrag(PointerEventData eventData) {
    }
    void Update () {
		// Background x runs from 414 at the scroll start to -439 at the end and is only applied
		// while strictly between -414 and 414. A position of 0.5 gives -12.5 and is applied, while
		// 0 gives exactly 414 and is skipped.
		Vector3 bgPos = Vector3.right*(414f-scrollRect.horizontalNormalizedPosition*853f);
		if (bgPos.x < 414f && bgPos.x > -414f) {
			BG.localPosition = bgPos;
		}
    }

    /// <summary>
    /// 添加所有关
    /// </summary>
    void addItem()
    {
		for (int i = 1; i <= passNum; i++)
        {
			Transform item = pool.Spawn("Level");
            GameObject go = addChild(item, grid);
            go.SetActive(true);
            go.GetComponent<Level>().SetLevelItem(i);
        }
		int curUnlockPass = DataCenter.Instance.PlayerData.curUnlockPass;
		// Scrolls so the current unlock level is in view: curUnlockPass 11 of 30 gives (11-1)/30 ≈
		// 0.33, and level 1 gives 0.
		float pos = (float)(curUnlockPass -1) / (float)DataCenter.Instance.PlayerData.maxPass;

		scrollRect.horizontalNormalizedPosition = pos > 0 ? pos : 0;
    }
    /// <summary>
    /// 添加预制件到父节点
    /// </summary>
    /// <returns>The child.</returns>
    /// <param name="item">Item.</param>
    /// <param name="parent">Parent.</param>
    public GameObject addChild(Transform item, Transform parent)
    {
		if (item == null || parent == null) {
			return null;
		}
		item.SetParent(parent, false);
		// The first item sits at firstPos; after it, y alternates 30, -30, 30 and so on, giving
		// for example (160,0), (390,30), (620,-30).
		item.localPosition = nextPos;
		item.localScale = Vector3.one;
		nextPos.x += space;
		nextPos.y = vertOffset;
		vertOffset *= -1;
		return item.gameObject;
	}
	public override void Hide()
	{
		base.Hide();
		SingletonNoMono<BindingWatcher>.Instance.UnWatch(BindingDataBase.ClassType.PlayeData, 	OnPlayerDataHandler);
	}
	private void OnPlayerDataHandler(object param)
	{
		PlayerData data = DataCenter.Instance.PlayerData;
	}
}

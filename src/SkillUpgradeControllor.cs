/*
 * Skill upgrade panel. On Init it fills its container with up to 40 pooled SkillItem entries and
 * wires a close button and an upgrade button. Close hides the panel through the base class, and
 * upgrade opens the GiftPackage panel through the UI manager.
 */
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;

public class SkillUpgradeControllor : UIBoxBase
{
    public GameObject goCloseButton;
    public GameObject goUpgradeButton;
    public Transform tranSkillContainer;

    private int iItemCount = 40;

    public override void Init()
    {
        base.Init();
        base.transform.localPosition = Vector3.zero;
        EventTriggerListener.Get(goCloseButton).onClick = OnButtonClick;
        EventTriggerListener.Get(goUpgradeButton).onClick = OnButtonClick;

        SpawnPool spUIItemPool = PoolManager.Pools["UIItemsPool"];
        Transform tranEachItem = null;

        // Container height is the layout spacing times the item count, with width fixed at 200:
        // spacing 100 with 40 items gives 200 by 4000.
        tranSkillContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(200, tranSkillContainer.GetComponent<VerticalLayoutGroup>().spacing * iItemCount);
        for (int i = 0; i < iItemCount; i++)
        {
            // Items are found by the names SkillItem1 to SkillItem40. Calling Init again therefore
            // spawns only the missing items and does not duplicate any.
            if (tranSkillContainer.FindChild("SkillItem" + (i + 1)) == null)
            {
                tranEachItem = spUIItemPool.Spawn("SkillItem");
                tranEachItem.name = "SkillItem" + (i + 1);
                tranEachItem.parent = tranSkillContainer;
                tranEachItem.GetComponent<SkillItem>().Init();
            }
        }
    }

    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
    }
    public override void Back()
    {
        base.Back();
    }
    public void OnButtonClick(GameObject go)
    {
        if (go == goCloseButton)
        {
            Hide();
        }
        if (go == goUpgradeButton)
        {
            SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.GiftPackage);
        }
    }
}

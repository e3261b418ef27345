/*
 * Hooks the upgrade button's click in Init, and on that button's click logs the item's GameObject
 * name.
 */
using UnityEngine;

public class SkillItem : MonoBehaviour {
    public GameObject goUpgradeButton;
    public void Init()
    {
        EventTriggerListener.Get(goUpgradeButton).onClick =OnButtonClick;
    }
    public void OnButtonClick(GameObject go)
    {
        if (go == goUpgradeButton)
        {
            Debug.Log("升级成功   "+gameObject.name);
        }
    }

}

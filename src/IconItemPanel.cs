/*
 * Icon panel that, after base setup, opens the alert panel with a goods description for its item's
 * Id when the pointer is released on it.
 */
using UnityEngine;

public class IconItemPanel : IconItemSPanel  {

    public override void Init()
    {
        base.Init();
        EventTriggerListener.Get(this.transform.gameObject).onUp = ShowGoodDescription;
    }

    void ShowGoodDescription(GameObject go)
    {
        AlertData adata = new AlertData();
        adata.AlertType = EnumDataDef.AlertType.GoodDes;
        adata.Id = Mdata.Id;
        UIManager_old.Instance.ShowUI(EnumDataDef.UI_NAME.AlertUIPanel, null, adata);
    }

    void OnBtnUpHandler(GameObject go)
    {
        Debug.Log("OnBtnUpHandler id = " + Mdata.Id);
    }
}

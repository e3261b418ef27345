using UnityEngine;
using Common.Language;

/// <summary>
/// Alert dialog for an AlertData: Title_Txt and Content_Txt. A tip shows its Content; a good, the
/// key, the magnet and the sprint show a text made from the tables their ids come from (PropData
/// name and tips, GoodData price, the profile's counts). Any button closes it.
/// </summary>
public class AlertUIPanel : UIBoxBase
{
    public override void SetStateData(object data)
    {
        base.SetStateData(data);
        AlertData alertData = data as AlertData;
        if (null == alertData)
        {
            return;
        }
        PlayerData playerData = DataCenter.Instance.PlayerData;
        string title = "提示";
        string content = alertData.Content;
        switch (alertData.AlertType)
        {
            case EnumDataDef.AlertType.GoodDes:
                title = GetGoodName(alertData.Id);
                content = PropData.Instance.GetTips(alertData.Id);
                string price = GoodData.Instance.GetPrice(alertData.Id);
                if (!string.IsNullOrEmpty(price))
                {
                    content += "\n单价：" + price + "钻石";
                }
                break;
            case EnumDataDef.AlertType.KeyInfo:
                title = GetGoodName(10);
                content = "钥匙可以解锁关卡，单价：" + GoodData.Instance.GetPrice(10) + "钻石\n" + string.Format(UILanguage.KeyOwnNow, playerData.KeyNum);
                break;
            case EnumDataDef.AlertType.Magnet:
            case EnumDataDef.AlertType.Sprint:
                title = GetGoodName(alertData.Id);
                int ownCount = (alertData.AlertType == EnumDataDef.AlertType.Magnet) ? playerData.Magnet : playerData.Sprint;
                string[] consume = PropData.Instance.GetConsume(alertData.Id).Split(':');
                content = PropData.Instance.GetTips(alertData.Id) + "\n当前拥有：" + ownCount;
                if (consume.Length >= 2)
                {
                    content += "\n没有时每次消耗" + consume[1] + "钻石";
                }
                break;
        }
        TxtDic["Title_Txt"].text = title;
        TxtDic["Content_Txt"].text = content;
    }

    protected override void OnButtonDown(GameObject go)
    {
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.AlertUIPanel);
    }

    /// <summary>
    /// The item's name as LevelPropData (PropData) holds it.
    /// </summary>
    private string GetGoodName(int id)
    {
        string goodName = PropData.Instance.GetName(id);
        return string.IsNullOrEmpty(goodName) ? "物品" : goodName;
    }
}

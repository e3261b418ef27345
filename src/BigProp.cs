using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of PropPanel's big prop buttons: BigProp1_Btn blood, BigProp2_Btn energy, BigProp3_Btn
/// sprint (PropType, the LevelPropData id). Its Num_Txt shows the owned count (GameProp), or the
/// diamond price with Diamond_Img when none is owned. PropPanel sends the click here; a big prop is
/// used once a run, and PropPanel.Init shows the buttons again for the next run.
/// </summary>
public class BigProp : MonoBehaviour
{
    public void SetShowNum()
    {
        int propId = (int)GetPropType();
        int ownCount = GetOwnCount(propId);
        transform.Find("Diamond_Img").gameObject.SetActive(ownCount <= 0);
        transform.Find("Num_Txt").GetComponent<Text>().text = (ownCount > 0 ? ownCount : GetPrice(propId)).ToString();
    }

    /// <summary>
    /// An owned prop is spent first, else its price in diamonds; short of both, the diamond offer
    /// shows and nothing is used.
    /// </summary>
    public void OnBigPropClick(GameObject go)
    {
        if (PlayerData.Instance.VictoryPanel_flag || !MonoSingleton<TutorialManager>.Instance.pFinish)
        {
            return;
        }
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Button);
        EnumDataDef.PropType propType = GetPropType();
        int propId = (int)propType;
        PlayerData playerData = DataCenter.Instance.PlayerData;
        if (GetOwnCount(propId) > 0)
        {
            playerData.GameProp[propId]--;
        }
        else if (playerData.DiamondNum >= GetPrice(propId))
        {
            playerData.DiamondNum -= GetPrice(propId);
        }
        else
        {
            SingletonNoMono<GiftManager>.Instance.ShowZuanShiGift();
            return;
        }
        SingletonNoMono<UIDataManager>.Instance.UseBigProp(propType);
        gameObject.SetActive(false);
        DataCenter.Instance.PlayerData = playerData;
    }

    private EnumDataDef.PropType GetPropType()
    {
        switch (name)
        {
            case "BigProp2_Btn":
                return EnumDataDef.PropType.MpProp;
            case "BigProp3_Btn":
                return EnumDataDef.PropType.Sprint1K;
        }
        return EnumDataDef.PropType.Blood;
    }

    private int GetOwnCount(int propId)
    {
        PlayerData playerData = DataCenter.Instance.PlayerData;
        return playerData.GameProp.ContainsKey(propId) ? playerData.GameProp[propId] : 0;
    }

    /// <summary>
    /// The Consume cell reads "9:price".
    /// </summary>
    private int GetPrice(int propId)
    {
        string[] consume = PropData.Instance.GetConsume(propId).Split(':');
        int price = 0;
        if (consume.Length >= 2)
        {
            int.TryParse(consume[1], out price);
        }
        return price;
    }
}

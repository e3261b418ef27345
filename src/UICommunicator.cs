/*
 * Receives string messages by method name. The first instance survives scene loads and later
 * copies destroy themselves, so one object handles billing results, dialog closes and gift grants.
 * ActivityGift takes an "id:num" string, validates it, wraps it in a one-item goods list for
 * GiftManager and plays the success sound.
 */
using UnityEngine;

public class UICommunicator : MonoBehaviour
{

    private static UICommunicator instance;

    void Awake()
    {
        // The first instance claims the slot and persists across scenes; any later duplicate
        // destroys its own GameObject.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void OnBillingFinish(string str)
    {
        MonoSingleton<PurchaseManager>.Instance.ProcessBill(str);

    }

    public void CloseDialog(string str)
    {
        // Undoes the timeScale of 0 set by SystemCaller.QuitGame before hiding the quit panel.
        Time.timeScale = 1f;
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.QuitGameUIPanel);
    }


    public void QuitGameUIPanel(string str)
    {
        Time.timeScale = 1f;
    }

    public void ActivityGift(string str)
    {
        if (!isGiftUseful(str))
            return;
        System.Collections.Generic.List<GoodsStruct> goodsList = giftcontext(str);

        SingletonNoMono<GiftManager>.Instance.ProcessRewards(goodsList);
        SingletonNoMono<AudioManager>.Instance.PlayAudio(EnumDataDef.AUDIO.Success);
    }

    private bool isGiftUseful(string str)
    {
        // The string needs exactly two colon-separated integers. "8:3" passes because of id 8,
        // "5:2" passes only if 5 is a GameProp key, and "7" or "1:2:3" fail.
        string[] strs = str.Split(':');
        if (strs == null || strs.Length != 2 || !isNumeric(strs[0]) || !isNumeric(strs[1]))
        {
            return false;
        }
        if(int.Parse(strs[0])==8)
        {
            return true;
        }
        if (int.Parse(strs[0]) == 9)
        {
            return true;
        }
        if (DataCenter.Instance.PlayerData.GameProp.ContainsKey(int.Parse(strs[0])))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Any exception from int.Parse counts as not numeric, including empty text or a value outside
    /// the int range.
    /// </summary>
    private bool isNumeric(string s)
    {
        bool result = true;
        try
        {
            int.Parse(s);
        }
        catch
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Assumes isGiftUseful has already accepted the string, so both parts parse.
    /// </summary>
    private System.Collections.Generic.List<GoodsStruct> giftcontext(string str)
    {
        var goodsList = new System.Collections.Generic.List<GoodsStruct>();
        string[] strs = str.Split(':');
        GoodsStruct goodsStruct = new GoodsStruct();
        goodsStruct.id = int.Parse(strs[0]);
        goodsStruct.num = int.Parse(strs[1]);
        goodsList.Add(goodsStruct);
        return goodsList;
    }

}

/*
 * Runs in-app purchases from order to reward. At construction it builds a code-to-item table from
 * PaymentData and registers each row with SystemCaller. OrderItem adds an ordered entry to the
 * pending list and asks the platform to buy. ProcessBill takes the platform's result string,
 * queues it, checks it against the table and the pending list, grants the matching gift reward and
 * then tells every registered IPurchase listener. Listeners may unregister from inside a callback,
 * because removal is deferred until the notify loop ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class PurchaseManager : MonoSingleton<PurchaseManager>
{
    public PurchaseManager()
    {
        // The table is loaded here, so PaymentData must already hold its rows when the singleton
        // is created.
        LoadTable();
    }

    public void RegisterNotify(IPurchase notify)
    {
        if (!mNotifyList.Contains(notify))
        {
            mNotifyList.Add(notify);
        }
    }

    /// <summary>
    /// While a notify loop is running, removal is queued in the pending-delete list so the loop's
    /// indices stay valid; EndNotify applies it.
    /// </summary>
    public void UnRegisterNotify(IPurchase notify)
    {
        if (!mLockNotify)
        {
            if (mNotifyList.Contains(notify))
            {
                mNotifyList.Remove(notify);
            }
        }
        else
        {
            if (!mPendingDelList.Contains(notify))
            {
                mPendingDelList.Add(notify);
            }
        }
    }
    
    public IAPCodeUnit GetIAPUnit(int val)
    {
        return GetIAPUnit(GetOrderCode(val));
    }

    public IAPCodeUnit GetIAPUnit(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key];
        }

        return null;
    }

    /// <summary>
    /// Linear scan for the first code whose action equals val; since LoadXMLTable sets the action
    /// to the table row number, val is that row id. Gives an empty string when nothing matches.
    /// </summary>
    public string GetOrderCode(int val)
    {
        foreach (string k in mDictIAPCode.Keys)
        {
            if (mDictIAPCode[k] != null && mDictIAPCode[k].mAction == val)
                return k;
        }

        return string.Empty;
    }

    private int GetAction(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key].mAction;
        }

        return 0;
    }

    IAPCodeUnit GetIAPCode(string key)
    {
        if (mDictIAPCode.ContainsKey(key))
        {
            return mDictIAPCode[key];
        }

        return null;
    }

    /// <summary>
    /// Removes only the first entry for this code that is still marked as ordered, so two orders of
    /// the same item need two calls.
    /// </summary>
    private void ClearCode(string code)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered)
            {
                mListTargetIAPCode.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Changes only the first entry for this code whose flag differs from orderState.
    /// </summary>
    private void UpdateCodeState(string code, bool orderState)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered != orderState)
            {
                mListTargetIAPCode[i].mOrdered = orderState;
                break;
            }
        }
    }

    private bool IsOrderedCode(string code)
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (mListTargetIAPCode[i].mTargetCode == code && mListTargetIAPCode[i].mOrdered)
            {
                return true;
            }
        }

        return false;
    }

    public void OrderItem(int val)
    {
        OrderItem(GetOrderCode(val), val);
    }

    /// <summary>
    /// val is stored as the entry's order type, while the platform receives the item's action. An
    /// empty or unknown code returns before anything is queued or shown.
    /// </summary>
    public void OrderItem(string code, int val)
    {
        if (string.IsNullOrEmpty(code))
            return;

        IAPCodeUnit iapcode = GetIAPCode(code);
        if (iapcode == null)
        {
            Logger.Error("Missing Code-" + code);
            return;
        }

        IAPOrderCode order_code = new IAPOrderCode();
        order_code.mTargetCode = code;
        order_code.mOrderType = val;
        order_code.mOrdered = true;
        // The entry is queued before the platform call, so a later bill for this code passes the
        // IsOrderedCode check.
        mListTargetIAPCode.Add(order_code);

        SingletonNoMono<UIManager_old>.Instance.ShowUI(EnumDataDef.UI_NAME.PaymentPanel, null, null);
        Logger.Log("ORDER_UNITY-" + iapcode.mAction);
        SingletonNoMono<SystemCaller>.Instance.OrderItem(iapcode.mAction);
    }

    private bool IsVaildCode()
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (!mListTargetIAPCode[i].mOrdered)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Gives back a copy of the first entry not marked as ordered and removes that entry from the
    /// list; null if there is none.
    /// </summary>
    IAPOrderCode GetNotOrder()
    {
        for (int i = 0; i < mListTargetIAPCode.Count; ++i)
        {
            if (!mListTargetIAPCode[i].mOrdered)
            {
                IAPOrderCode order = new IAPOrderCode(mListTargetIAPCode[i]);
                mListTargetIAPCode.RemoveAt(i);
                return order;
            }
        }

        return null;
    }

    public void ProcessBill(string str)
    {
        // The payment panel is hidden first, even for empty or failed results.
        SingletonNoMono<UIManager_old>.Instance.HideUI(EnumDataDef.UI_NAME.PaymentPanel);

        if (string.IsNullOrEmpty(str))
            return;

        IAPPair iap_pair = new IAPPair(str);
        if (!iap_pair.IsVaild())
        {
            // A failed result still clears the matching ordered entry, so it does not stay
            // pending.
            ClearCode(iap_pair.mOrderId);
            NotifyPurchaseFailed(iap_pair.mOrderId);
            return;
        }

		mListIAPResult.Add (iap_pair);
		Process_BillResult ();
    }

    /// <summary>
    /// Handles the oldest queued result, removes it, and recurses until the queue is empty. Its
    /// order id is cleared only after it is handled, because Process_BillResult(string) needs the
    /// entry to still be marked as ordered.
    /// </summary>
    public void Process_BillResult()
    {
        IAPPair iap_pair = mListIAPResult[0];
        if (iap_pair.IsVaild())
        {
            Process_BillResult(iap_pair.mOrderId);
        }
        else
        {
            NotifyPurchaseFailed(iap_pair.mOrderId);
        }
			
        mListIAPResult.RemoveAt(0);
		ClearCode (iap_pair.mOrderId);
        if (mListIAPResult.Count > 0)
        {
            Process_BillResult();
        }
    }

    void Process_BillResult(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            NotifyPurchaseFailed(string.Empty);
            return;
        }

        // Checks run in order: known code, then a matching ordered entry, then the item record.
        // Each failure clears the entry and reports failure.
        if (!mDictIAPCode.ContainsKey(str))
        {
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }

        if (!IsOrderedCode(str))
        {
            UnityEngine.Debug.LogError("Error Bill");
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }

        IAPCodeUnit iap_code = GetIAPCode(str);
        if (iap_code == null)
        {
            UnityEngine.Debug.LogError("Error Bill");
            ClearCode(str);
            NotifyPurchaseFailed(str);
            return;
        }

        // Maps the item's action to a GiftManager reward id: for example, action 1 gives 2, and
        // action 9 gives 7. Actions 6 to 8 grant nothing here, and an unknown action only logs.
        switch (iap_code.mAction)
        {
            case 1:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(2);
                break;
            case 2:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(3);
                break;
            case 3:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(4);
                break;
            case 4:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(5);
                break;
            case 5:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(6);
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(7);
                break;
            case 10:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(8);
                break;
            case 11:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(9);
                break;
            case 12:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(10);
                break;
            case 13:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(17);
                break;
            case 14:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(11);
                break;
            case 15:
                SingletonNoMono<GiftManager>.Instance.GetGiftReward(13);
                break;

            default:
                UnityEngine.Debug.Log("Billing Error");
                break;
        }

        // Records when the bill was processed and blocks trading; both happen even when no reward
        // was granted.
        mLastProcessBillTime = Time.realtimeSinceStartup;
        mCanTrade = false;
        NotifyPurchaseSuccessed(iap_code.mCode);
    }

    /// <summary>
    /// Listeners get the item's action, not its code; nothing is sent if the code is not in the
    /// table.
    /// </summary>
    private void NotifyPurchaseSuccessed(string purchaseCode)
    {
        IAPCodeUnit unit = GetIAPUnit(purchaseCode);
        if (unit != null)
        {
            BeginNotify();
            // Count is read on each pass, so a listener registered during the loop is called in
            // the same pass.
            for (int i = 0; i < mNotifyList.Count; ++i)
            {
                mNotifyList[i].onPurchaseSuccessed(unit.mAction);
            }
            EndNotify();
        }
    }

    private void NotifyPurchaseFailed(string purchaseCode)
    {
        IAPCodeUnit unit = GetIAPUnit(purchaseCode);
        if (unit != null)
        {
            BeginNotify();
            for (int i = 0; i < mNotifyList.Count; ++i)
            {
                mNotifyList[i].onPurchaseFailed();
            }
            EndNotify();
        }
    }

    private void LoadTable()
    {
        LoadXMLTable();
    }
    private void BeginNotify() { mLockNotify = true; }
    /// <summary>
    /// Applies removals that were requested while callbacks were running; RegisterNotify is not
    /// deferred.
    /// </summary>
    private void EndNotify()
    {
        mLockNotify = false;
        if (mPendingDelList.Count > 0)
        {
            for (int i = 0; i < mPendingDelList.Count; ++i)
            {
                if (mNotifyList.Contains(mPendingDelList[i]))
                {
                    mNotifyList.Remove(mPendingDelList[i]);
                }
            }
            mPendingDelList.Clear();
        }
    }

    void LoadXMLTable()
    {
        // Rows are numbered from 1 to the row count, and each row number becomes that item's
        // action.
        int nGiftCount = PaymentData.Instance.GetDataRow();
        for (int i = 1; i <= nGiftCount; ++i)
        {
            int nGiftID = i;
            SingletonNoMono<SystemCaller>.Instance.SetupOrderList(nGiftID, PaymentData.Instance.GetGiftName(nGiftID), PaymentData.Instance.GetGiftName(nGiftID), PaymentData.Instance.GetOrderInfo(nGiftID), PaymentData.Instance.GetPrice(nGiftID));

            IAPCodeUnit codeUnit = new IAPCodeUnit();
            codeUnit.mGiftName = PaymentData.Instance.GetGiftName(nGiftID);
            codeUnit.mPrice = PaymentData.Instance.GetPrice(nGiftID);
            codeUnit.mAction = nGiftID;
            codeUnit.mCode = PaymentData.Instance.GetOrderInfo(nGiftID);
            // Dictionary.Add throws on a duplicate key, so two rows with the same order info stop
            // the load.
            mDictIAPCode.Add(codeUnit.mCode, codeUnit);
            Debug.Log("GetDataRow i=" + i);
        }
    }

    private Dictionary<string, IAPCodeUnit> mDictIAPCode = new Dictionary<string, IAPCodeUnit>();
    private bool mLockNotify = false;
    private List<IPurchase> mNotifyList = new List<IPurchase>();
    private List<IPurchase> mPendingDelList = new List<IPurchase>();

    List<IAPPair> mListIAPResult = new List<IAPPair>();

    List<IAPOrderCode> mListTargetIAPCode = new List<IAPOrderCode>();    

    private uint mPurchaseMoney = 0;
	private const float TRADE_BETWEEN_TIME = 15f;
	private float mLastProcessBillTime = 0f;
	private bool mCanTrade = true;
}

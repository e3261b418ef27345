/*
 * Parses a billing result of the form orderId@tradeId and judges whether it reports a successful
 * purchase.
 */
using UnityEngine;

class IAPPair
{
    private const string DEFAULT_FAILED_CODE = "00000000000000000000";

    public IAPPair(string str)
    {
        // Splits on the '@' character; the first part is the order id and the second is the trade
        // id.
        string[] list = str.Split("@"[0]);
        if (list == null)
            return;

        mOrderId = list[0];
        mTradeId = list[1];
    }

    public string mOrderId = string.Empty;
    public string mTradeId = string.Empty;

    public bool IsVaild()
    {
        bool is_vaild = !string.IsNullOrEmpty(mOrderId);
        if (is_vaild)
        {
            // A trade id equal to the failure constant means the result is treated as a failed
            // purchase, even with an order id present.
            is_vaild = mTradeId != DEFAULT_FAILED_CODE;
        }
        return is_vaild;
    }
}

/*
 * Tracks one pending order as an item code, an order type and a flag saying it is still marked as
 * ordered.
 */
using UnityEngine;

class IAPOrderCode
{
    public string mTargetCode = string.Empty;
    public int mOrderType;
    public bool mOrdered;

    public IAPOrderCode()
    {
    }

    /// <summary>
    /// Copy constructor, used when an entry is taken out of the pending list and handed back.
    /// </summary>
    public IAPOrderCode(IAPOrderCode other)
    {
        mTargetCode = other.mTargetCode;
        mOrderType = other.mOrderType;
        mOrdered = other.mOrdered;
    }
}

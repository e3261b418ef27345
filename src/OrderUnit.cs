/*
 * Pairs an order type with a private copy of an item record.
 */
using UnityEngine;

class OrderUnit
{
    public IAPCodeUnit mUnit;
    public int mOrderType;

    public void SetUnit(IAPCodeUnit unit)
    {
        // Copies into a new record so later edits to the source do not reach it; only code,
        // platform code, action, value and description are copied.
        mUnit = new IAPCodeUnit();
        mUnit.mCode = unit.mCode;
        mUnit.mPlatformCode = unit.mPlatformCode;
        mUnit.mAction = unit.mAction;
        mUnit.mValue = unit.mValue;
        mUnit.mDesc = unit.mDesc;
    }
}

/// <summary>
/// A listener registered with PurchaseManager; it hears how each order ended.
/// </summary>
public interface IPurchase
{
    void onPurchaseSuccessed(int type);

    void onPurchaseFailed();
}

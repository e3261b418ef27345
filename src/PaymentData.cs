/// <summary>
/// Lazily created singleton over the "Data/PaymentData" table, read by column name and id through
/// the IData base; RefreshData reloads the table, and GetPrice throws if the Price cell is not an
/// integer.
/// </summary>
public class PaymentData : IData
{
    private static PaymentData instance;
    private PaymentData()
    {
        InitData("Data/PaymentData");
    }
    public static PaymentData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PaymentData();
            }
            return instance;
        }
    }

    public void RefreshData()
    {
        InitData("Data/PaymentData");
    }
    public string GetGiftName(int id)
    {
        return GetProperty("GiftName", id);
    }
    public int GetPrice(int id)
    {
        return int.Parse(GetProperty("Price", id));
    }
    public string GetOrderInfo(int id)
    {
        return GetProperty("OrderInfo", id);
    }
}

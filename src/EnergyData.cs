using UnityEngine;

/// <summary>
/// Singleton over Data/EnergyData: the n-th stamina exchange of the day (rows 1..8),
/// its diamond price and the stamina it gives.
/// </summary>
public class EnergyData : IData
{
    private static EnergyData instance;
    private EnergyData()
    {
        InitData("Data/EnergyData");
    }

    public static EnergyData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new EnergyData();
            }
            return instance;
        }
    }

    //第 times 次兑换消耗的钻石
    public int ConsumeDiamod(int times)
    {
        return int.Parse(GetProperty("ConsumeDiamond", times));
    }

    //第 times 次兑换得到的体力
    public int GetEnergy(int times)
    {
        return int.Parse(GetProperty("Energy", times));
    }
}

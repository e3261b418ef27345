using UnityEngine;

/// <summary>
/// One reward of a draw pool: item id, count and its weight in the pool.
/// </summary>
public class LuckDrawStruct : AbstractStruct
{
    public LuckDrawStruct()
    {
    }

    public int id { get; set; }

    public int num { get; set; }

    public int randNum { get; set; }
}

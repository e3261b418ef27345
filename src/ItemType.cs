/// <summary>
/// 小道具类型
/// </summary>
public enum ItemType
{
    Magnet,
    Sprint
}

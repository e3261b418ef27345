/// <summary>
/// 数据绑定的类型，BindingWatcher 按类型通知监听者
/// </summary>
public class BindingDataBase
{
    public enum ClassType
    {
        PlayeData,
        Gift,
        IsBattleSpace
    }
}

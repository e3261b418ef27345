/// <summary>
/// 路面类型：静止路面（StaticRoad）或带动画的路面（AnimationRoad）
/// </summary>
public enum RoadType
{
    Static,
    Animation
}

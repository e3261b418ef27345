// Stand-in for the Unity engine's PlayMode (UnityEngine): which animations Play stops.
namespace UnityEngine
{
    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }
}

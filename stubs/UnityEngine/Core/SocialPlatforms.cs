// Stand-in for the Unity engine's UnityEngine.SocialPlatforms namespace: UIManager_old names it
// and uses nothing from it, so it holds only this marker.
namespace UnityEngine.SocialPlatforms
{
    internal static class SocialPlatformsNamespace
    {
    }
}

// Stand-in for the Unity engine's AudioClip (UnityEngine): a sound asset; here a blank placeholder named after its path (no sound is loaded).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }
    }
}

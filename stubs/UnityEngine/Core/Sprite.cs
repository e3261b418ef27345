// Stand-in for the Unity engine's Sprite (UnityEngine): an image asset; here a blank placeholder named after
// its path (no art is loaded, so its rect is empty).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        internal Sprite()
        {
        }

        public Rect rect { get; }
    }
}

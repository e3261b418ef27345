// Stand-in for the Unity engine's Texture2D (UnityEngine): an image asset; a blank placeholder named after its path.
namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        internal Texture2D()
        {
        }
    }
}

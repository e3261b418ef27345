// Stand-in for the Unity engine's GUITexture (UnityEngine): a flat screen picture; holds its texture and inset.
namespace UnityEngine
{
    public sealed class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
    }
}

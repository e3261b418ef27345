// Stand-in for the Unity engine's Texture (UnityEngine): base of image assets; its size in pixels (a
// placeholder texture holds no pixels: 0 x 0).
namespace UnityEngine
{
    public class Texture : Object
    {
        protected internal Texture()
        {
        }

        public int width { get; set; }

        public int height { get; set; }
    }
}

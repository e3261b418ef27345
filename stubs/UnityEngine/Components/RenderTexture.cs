// Stand-in for the Unity engine's RenderTexture (UnityEngine): a texture a camera would draw into; it holds
// its size; no pixel memory is held, so Release has nothing to free.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        // Fails for a size a GPU could not hold.
        public bool Create()
        {
            return width > 0 && height > 0;
        }

        public void Release()
        {
        }
    }
}

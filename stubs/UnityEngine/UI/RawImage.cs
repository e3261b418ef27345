// Stand-in for the Unity engine's RawImage (UnityEngine.UI): holds the texture it would show.
namespace UnityEngine.UI
{
    public class RawImage : Graphic
    {
        public Texture texture;
    }
}

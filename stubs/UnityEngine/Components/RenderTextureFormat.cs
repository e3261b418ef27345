// Stand-in for the Unity engine's RenderTextureFormat (UnityEngine): the pixel format of a RenderTexture.
namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32 = 0
    }
}

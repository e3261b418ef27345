// Stand-in for the Unity engine's CameraClearFlags (UnityEngine): what a camera clears its view to.
namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2
    }
}

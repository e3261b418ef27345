// Stand-in for the Unity engine's Screen (UnityEngine): the display size (854x480 landscape until the game sets another).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 854;
        public static int height { get; private set; } = 480;

        public static void SetResolution(int newWidth, int newHeight, bool fullscreen)
        {
            width = newWidth;
            height = newHeight;
        }
    }
}

// Stand-in for the Unity engine's Input (UnityEngine): key state fed by EngineHost.PressKey.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        // Start of a frame: keys pressed since the last frame are down during it.
        internal static void BeginFrame()
        {
            s_Down.Clear();
            s_Down.UnionWith(s_Pending);
            s_Pending.Clear();
        }

        internal static void Reset()
        {
            s_Pending.Clear();
            s_Down.Clear();
        }
    }
}

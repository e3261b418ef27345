// Stand-in for the Unity engine's Application (UnityEngine): levels by name or by their place in the host's
// scene order (EngineHost.SetSceneOrder), quitting (sets EngineHost.QuitRequested) and the profile folder.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel
        {
            get { return Engine.s_LoadedLevel; }
        }

        public static string loadedLevelName
        {
            get { return Engine.s_LoadedLevelName; }
        }

        // The profile folder: GAME_PERSISTENT_DATA_PATH if set, else save/ beside the program.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(AppContext.BaseDirectory, "save");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(name, false);
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(SceneName(index));
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Engine.RequestLoad(levelName, true);
        }

        private static string SceneName(int index)
        {
            return index >= 0 && index < Engine.s_SceneOrder.Length ? Engine.s_SceneOrder[index] : "#" + index;
        }

        public static void Quit()
        {
            Engine.Quit();
        }
    }
}

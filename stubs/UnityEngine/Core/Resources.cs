// Stand-in for the Unity engine's Resources (UnityEngine): loads from Assets/Resources beside the program.
// A text asset from <path>.csv or .txt, a prefab from <path>.prefab (read once, then the same asset), and for
// art and sound (Sprite, Texture2D, AudioClip, Material) a blank placeholder named after the path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                Object prefab = Cached("prefab:" + path, () => File.Exists(file + ".prefab") ? LayoutReader.LoadPrefab(file + ".prefab") : null);
                if (prefab != null)
                {
                    return prefab;
                }
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                Object text = Cached("text:" + path, () => LoadText(file));
                if (text != null)
                {
                    return text;
                }
            }
            string name = Path.GetFileName(path);
            if (type == typeof(Sprite))
            {
                return Cached("sprite:" + path, () => new Sprite { name = name });
            }
            if (type == typeof(Texture2D))
            {
                return Cached("texture:" + path, () => new Texture2D { name = name });
            }
            if (type == typeof(AudioClip))
            {
                return Cached("audio:" + path, () => new AudioClip { name = name });
            }
            if (type == typeof(Material))
            {
                return Cached("material:" + path, () => new Material { name = name });
            }
            return null;
        }

        private static Object Cached(string key, Func<Object> load)
        {
            Object asset;
            if (!s_Cache.TryGetValue(key, out asset))
            {
                asset = load();
                s_Cache[key] = asset;
            }
            return asset;
        }

        private static TextAsset LoadText(string file)
        {
            foreach (string ext in new[] { ".csv", ".txt" })
            {
                if (File.Exists(file + ext))
                {
                    TextAsset asset = new TextAsset(File.ReadAllText(file + ext));
                    asset.name = Path.GetFileName(file);
                    return asset;
                }
            }
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.m_IsDone = true;
            return op;
        }

        internal static void ClearCache()
        {
            s_Cache.Clear();
        }
    }
}

// Stand-in for the part of the Unity player that hosts the game (UnityEngine): the entry point for the start
// program and the tests. It sets the scene order, loads the first scene, steps frames, presses keys, clicks
// objects by name, prints the screen (the UI under the Canvas) and keeps every log line.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Every Debug.Log* line (exceptions as "Exception: ...").
        public static readonly List<string> Log = new List<string>();

        public static bool QuitRequested { get; internal set; }

        public static void SetSceneOrder(params string[] names)
        {
            Engine.s_SceneOrder = names;
        }

        // Destroys every object (DontDestroyOnLoad ones too) and clears the engine's state, time, keys and log.
        public static void Reset()
        {
            Engine.Reset();
            QuitRequested = false;
            Log.Clear();
        }

        public static void LoadFirstScene()
        {
            Engine.LoadSceneNow(Engine.s_SceneOrder[0]);
        }

        public static void Frame()
        {
            Engine.Frame();
        }

        // Runs frames until that much unscaled time has passed.
        public static void Wait(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 30f - 1e-3f);
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame();
            }
        }

        // The key reads as down during the next frame.
        public static void PressKey(KeyCode key)
        {
            Input.s_Pending.Add(key);
        }

        // Touches the active object of that name (the last one in the hierarchy); false if there is none or
        // no active EventSystem takes the touch.
        public static bool Click(string objectName)
        {
            GameObject target = null;
            foreach (GameObject go in Engine.WorldObjects())
            {
                if (go.name == objectName && go.activeInHierarchy)
                {
                    target = go;
                }
            }
            return target != null && ExecuteEvents.Click(target);
        }

        // The current scene and, under each Canvas, the active objects indented by depth with their Text's
        // text, Slider's value and Image's sprite.
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Scene: " + Engine.s_LoadedLevelName);
            foreach (GameObject go in Engine.WorldObjects())
            {
                if (go.activeInHierarchy && go.GetComponent<Canvas>() != null && (go.m_Transform.m_Parent == null || go.m_Transform.m_Parent.gameObject.GetComponentInParent<Canvas>() == null))
                {
                    Print(go, 0, sb);
                }
            }
            return sb.ToString();
        }

        private static void Print(GameObject go, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(go.name);
            Text text = go.GetComponent<Text>();
            if (text != null)
            {
                sb.Append(" \"").Append(text.text).Append('"');
            }
            Slider slider = go.GetComponent<Slider>();
            if (slider != null)
            {
                sb.Append(" value=").Append(slider.value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
            }
            Image image = go.GetComponent<Image>();
            if (image != null && image.overrideSprite != null)
            {
                sb.Append(" [").Append(image.overrideSprite.name).Append(']');
            }
            sb.AppendLine();
            foreach (Transform child in go.m_Transform.m_Children)
            {
                if (child.m_GameObject.m_ActiveSelf)
                {
                    Print(child.m_GameObject, depth + 1, sb);
                }
            }
        }
    }
}

// Stand-in for the Unity engine's Debug (UnityEngine): log lines go to standard output and to EngineHost.Log.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: ", exception);
        }

        /// <summary>
        /// Severity is written as a text prefix here, whereas Unity keeps a separate log type
        /// beside each message.
        /// </summary>
        private static void Write(string prefix, object message)
        {
            string line = prefix + (message == null ? "Null" : message.ToString());
            EngineHost.Log.Add(line);
            Console.WriteLine(line);
        }
    }
}

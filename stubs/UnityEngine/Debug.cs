// Stand-in for Unity's Debug (UnityEngine): each log call writes one line to standard error.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("Exception: ", exception?.ToString().Replace(Environment.NewLine, " | ")); }

        static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Error.WriteLine(prefix + text.Replace("\r", "").Replace("\n", " | "));
        }
    }
}

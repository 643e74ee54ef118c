// Stand-in for Unity's engine API (UnityEngine.Debug). Not Unity: messages go to stderr (stdout is the host's screen).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object gate = new object();
        static void Write(string prefix, object message) { lock (gate) Console.Error.WriteLine(prefix + (message ?? "Null")); }
        public static void Log(object message) => Write("[log] ", message);
        public static void LogWarning(object message) => Write("[warn] ", message);
        public static void LogError(object message) => Write("[error] ", message);
        public static void LogException(Exception exception) => Write("[error] ", exception);
    }
}

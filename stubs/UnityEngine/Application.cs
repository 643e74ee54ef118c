// Stand-in for Unity's engine API (Application, Screen, TouchScreenKeyboard, RuntimePlatform, RuntimeInitializeOnLoadMethod).
// Not Unity: the host sets the platform; Quit only raises EngineLoop.QuitRequested.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } =
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static bool isEditor => platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath =>
            Environment.GetEnvironmentVariable("KOALAGO_DATA") is string d && d != "" ? d : Path.Combine(AppContext.BaseDirectory, "PersistentData");
        /// <summary>The version of the game's assembly (Unity: the bundle version of the player settings).</summary>
        public static string version => typeof(Application).Assembly.GetName().Version?.ToString(3);
        public static int targetFrameRate { get; set; } = -1;
        public static void Quit() => EngineLoop.QuitRequested = true;
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static int sleepTimeout { get; set; } = -2; // SleepTimeout.SystemSetting
    }

    public static class TouchScreenKeyboard
    {
        public static bool hideInput { get; set; }
    }

    /// <summary>Marked static methods run once, after the first scene is loaded (see SceneManager).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}

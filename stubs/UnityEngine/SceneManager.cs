// Stand-in for Unity's engine API (UnityEngine.SceneManagement). Not Unity: the host registers each scene by name with a
// method that builds its GameObjects (SceneManager.RegisterScene); loads happen at the start of the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; }
        public bool isLoaded => name != null && SceneManager.loaded.Contains(name);
        public override string ToString() => name;
    }

    public static class SceneManager
    {
        internal const string DontDestroyScene = "DontDestroyOnLoad";
        internal static readonly List<string> loaded = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Action> pending = new List<Action>();
        static string active, building;
        static bool initialized;

        internal static string SceneForNewObjects => building ?? active;

        /// <summary>Stand-in: LoadScene(name) runs build, whose new GameObjects belong to that scene.</summary>
        public static void RegisterScene(string name, Action build) => builders[name] = build;

        public static Scene GetActiveScene() => new Scene(active);
        public static Scene GetSceneByName(string name) => new Scene(loaded.Contains(name) ? name : null);
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            active = scene.name;
            return true;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!builders.TryGetValue(sceneName, out var build))
                throw new ArgumentException($"Scene '{sceneName}' couldn't be loaded because it has not been registered.");
            var op = new AsyncOperation();
            pending.Add(() => { Load(sceneName, build, mode); op.Finish(); });
            return op;
        }

        /// <summary>
        /// Roots are destroyed at once, and the last loaded scene may be unloaded, which leaves no
        /// active scene. Unity refuses to unload the only loaded scene, and its UnloadSceneAsync
        /// destroys the scene's objects over later frames rather than before returning.
        /// </summary>
        public static bool UnloadScene(string sceneName)
        {
            if (!loaded.Remove(sceneName)) return false;
            foreach (var go in Roots(sceneName)) EngineLoop.DestroyNow(go);
            if (active == sceneName) active = loaded.FirstOrDefault();
            return true;
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (!UnloadScene(sceneName)) return null;
            var op = new AsyncOperation();
            pending.Add(op.Finish);
            return op;
        }

        static GameObject[] Roots(string scene) =>
            EngineLoop.objects.Where(g => g.transform.parent == null && g.sceneName == scene).ToArray();

        // Called by EngineLoop.Step at the start of a frame.
        internal static void RunPending()
        {
            var list = pending.ToArray();
            pending.Clear();
            foreach (var a in list) a();
        }

        static void Load(string name, Action build, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var s in loaded.ToArray())
                    foreach (var go in Roots(s)) EngineLoop.DestroyNow(go);
                loaded.Clear();
            }
            loaded.Remove(name);
            loaded.Add(name);
            if (mode == LoadSceneMode.Single || active == null) active = name;
            building = name;
            EngineLoop.suspend++;
            try { build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = null; EngineLoop.Resume(); }
            // This runs every static method marked RuntimeInitializeOnLoadMethod in the assembly
            // that holds SceneManager, whatever load type its attribute names. Unity scans the
            // game's assemblies and runs BeforeSceneLoad methods before the first scene is loaded.
            if (initialized) return;
            initialized = true;
            // [RuntimeInitializeOnLoadMethod] static methods run after the first scene load, as in Unity.
            foreach (var m in typeof(SceneManager).Assembly.GetTypes()
                         .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                         .Where(m => m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
                try { m.Invoke(null, null); } catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }
}

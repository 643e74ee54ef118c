// Stand-in for Unity's player loop (not Unity): EngineLoop (stand-in host API), Time, coroutines and yield instructions.
// The host calls EngineLoop.Step(deltaTime) once per frame; messages (Awake, Start, Update, ...) are found by name.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly List<Action<float>> updaters = new List<Action<float>>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static int suspend; // > 0 while a scene is built or a tree is copied: Awake/OnEnable wait until it is complete

        public static bool QuitRequested { get; set; }

        /// <summary>Runs the action on the loop at the start of the next Step. Thread-safe.</summary>
        public static void Post(Action action) => posted.Enqueue(action);

        /// <summary>Per-frame work of libraries; called after LateUpdate with the frame's unscaled delta time.</summary>
        public static void AddUpdater(Action<float> updater) => updaters.Add(updater);

        /// <summary>One frame.</summary>
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.NextFrame();
            while (posted.TryDequeue(out var action)) Try(action);
            SceneManagement.SceneManager.RunPending();
            Triggers.Step();
            var live = LiveBehaviours();
            foreach (var b in live) if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
            foreach (var b in live) if (b.started && Live(b)) Send(b, "Update");
            foreach (var go in objects.ToArray())
                if (go.activeInHierarchy) foreach (var a in go.GetComponents<Animator>()) if (a.enabled) a.Tick();
            ResumeCoroutines(false);
            foreach (var b in live) if (b.started && Live(b)) Send(b, "LateUpdate");
            foreach (var u in updaters.ToArray()) Try(() => u(deltaTime));
            ResumeCoroutines(true);
            var doomed = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (var o in doomed) DestroyNow(o);
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToArray())
                if (go.activeInHierarchy) foreach (var c in go.components.ToArray()) if (c is MonoBehaviour b) list.Add(b);
            return list;
        }
        static bool Live(MonoBehaviour b) => !b.destroyed && b.awoken && b.isActiveAndEnabled;

        static void Try(Action action)
        {
            try { action(); } catch (Exception e) { Debug.LogException(e); }
        }

        // ---- messages
        internal static void Send(MonoBehaviour b, string message)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var m))
            {
                for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = m;
            }
            if (m == null) return;
            try
            {
                // Any message that returns an IEnumerator is started as a coroutine here, whatever
                // its name; Unity does this for Start but not for Awake or Update.
                if (m.Invoke(b, null) is IEnumerator routine && b.isActiveAndEnabled) b.StartCoroutine(routine); // IEnumerator Start()
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        // ---- component life cycle
        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (suspend > 0) pending.Add(b);
            else if (b.go.activeInHierarchy) Wake(b);
        }

        internal static void Resume()
        {
            if (--suspend > 0) return;
            var list = pending.ToArray();
            pending.Clear();
            foreach (var b in list) if (!b.destroyed && b.go.activeInHierarchy) Wake(b);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (!b.live && !b.destroyed && b.isActiveAndEnabled) { b.live = true; Send(b, "OnEnable"); }
        }

        internal static void Sleep(MonoBehaviour b)
        {
            if (b.live) { b.live = false; Send(b, "OnDisable"); }
        }

        // After SetActive or SetParent: tell the components of every object whose hierarchy state changed.
        internal static void RefreshActive(GameObject go)
        {
            var now = go.activeInHierarchy;
            if (now != go.liveActive)
            {
                go.liveActive = now;
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour b)
                    {
                        if (!now) { Sleep(b); StopCoroutines(b, _ => true); }
                        else if (suspend > 0) pending.Add(b);
                        else Wake(b);
                    }
            }
            foreach (Transform child in go.transform) RefreshActive(child.gameObject);
        }

        internal static void QueueDestroy(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed || o.destroyQueued) return;
            o.destroyQueued = true;
            destroyQueue.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) if (c is MonoBehaviour b) { Sleep(b); StopCoroutines(b, _ => true); }
                foreach (var c in go.components.ToArray()) Kill(c);
                go.transform.Detach();
                objects.Remove(go);
                go.liveActive = false;
            }
            else if (o is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
                if (c is MonoBehaviour b) { Sleep(b); StopCoroutines(b, _ => true); }
                Kill(c);
                c.go.components.Remove(c);
            }
            o.destroyed = true;
        }

        static void Kill(Component c)
        {
            if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
            c.destroyed = true;
        }

        // ---- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, root = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner && match(c)) c.done = true;
        }

        // Runs the coroutine until its next yield; a yielded IEnumerator runs nested, in place.
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; break; }
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; break; }
                if (!more) { c.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y;
                c.frame = Time.frameCount;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
            coroutines.Remove(c);
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed) { c.done = true; coroutines.Remove(c); continue; }
                bool ready = c.wait is WaitForEndOfFrame ? endOfFrame
                    : !endOfFrame && Time.frameCount > c.frame && c.wait switch
                    {
                        WaitForSeconds _ => Time.time >= c.resumeAt,
                        AsyncOperation op => op.isDone,
                        Coroutine other => other.done,
                        _ => true,
                    };
                if (ready) Advance(c);
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal float resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // Yielded as an IEnumerator: the coroutine waits while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        /// <summary>
        /// Progress is only ever 0 or 1 here, unlike Unity, which reports fractional progress while
        /// the operation runs.
        /// </summary>
        public float progress => isDone ? 1 : 0;
        public event Action<AsyncOperation> completed;
        internal void Finish() { isDone = true; completed?.Invoke(this); }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1;
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;

        internal static void Advance(float dt)
        {
            // deltaTime is the host's frame time times timeScale, with no cap; Unity limits each
            // frame's delta to Time.maximumDeltaTime.
            deltaTime = dt * timeScale;
            time += deltaTime;
            frameCount++;
        }
    }
}

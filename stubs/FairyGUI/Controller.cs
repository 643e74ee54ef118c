// Stand-in for FairyGUI's Controller (named pages of a component) and Transition (a timed
// animation with labels), not the real library. A transition only keeps time: it runs on the player
// loop (UnityEngine.EngineLoop.AddUpdater), fires the hooks set on its labels when their time is
// reached and calls the completion callback after its duration (times the repeat count).
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void PlayCompleteCallback();
    public delegate void TransitionHook();

    public class Controller
    {
        public string name = string.Empty;
        public GComponent parent { get; internal set; }
        public readonly EventListener onChanged;
        readonly List<string> pages = new List<string>();
        int _selectedIndex = -1;

        public Controller()
        {
            onChanged = new EventListener(this, "onChanged");
        }

        public Controller(string name, IEnumerable<string> pageNames, int selected) : this()
        {
            this.name = name;
            pages.AddRange(pageNames);
            _selectedIndex = pages.Count == 0 ? -1 : Math.Max(0, Math.Min(selected, pages.Count - 1));
        }

        /// <summary>A "play_transition" action of the package: entering one of toPages (from one of fromPages, if given) plays the transition.</summary>
        internal class PlayAction
        {
            public string[] fromPages, toPages;
            public string transition;
            public bool Matches(Controller c)
            {
                return In(toPages, c, c._selectedIndex) && (fromPages == null || In(fromPages, c, c.previousIndex));
            }
            static bool In(string[] list, Controller c, int index)
            {
                return index >= 0 && Array.Exists(list, p => p == index.ToString() || p == c.pages[index]);
            }
        }
        internal readonly List<PlayAction> actions = new List<PlayAction>();

        public int pageCount { get { return pages.Count; } }
        public int previousIndex { get; private set; } = -1;
        public string GetPageName(int index) { return pages[index]; }
        public bool HasPage(string pageName) { return pages.Contains(pageName); }

        /// <summary>Setting a different index fires onChanged.</summary>
        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < -1 || value >= pages.Count)
                    throw new ArgumentOutOfRangeException(nameof(value), "Invalid selected index " + value + " for controller '" + name + "' with " + pages.Count + " pages");
                if (_selectedIndex == value) return;
                previousIndex = _selectedIndex;
                _selectedIndex = value;
                foreach (var a in actions)
                    if (a.Matches(this)) parent?.GetTransition(a.transition)?.Play();
                onChanged.Call();
            }
        }

        public string selectedPage
        {
            get { return _selectedIndex < 0 ? null : pages[_selectedIndex]; }
            // A page name that is not found leaves the selection unchanged in this stub, unlike
            // FairyGUI, which selects the first page instead.
            set { int i = pages.IndexOf(value); if (i >= 0) selectedIndex = i; }
        }
    }

    public class Transition
    {
        static readonly List<Transition> running = new List<Transition>();
        static bool hooked;

        public string name = string.Empty;
        public GComponent owner { get; internal set; }
        /// <summary>Length of one play, in seconds.</summary>
        public float totalDuration { get; internal set; }
        public int autoPlayRepeat = 1;
        public float autoPlayDelay;
        readonly List<KeyValuePair<string, float>> labels = new List<KeyValuePair<string, float>>();
        readonly Dictionary<string, TransitionHook> hooks = new Dictionary<string, TransitionHook>();
        readonly HashSet<int> fired = new HashSet<int>();
        PlayCompleteCallback onComplete;
        bool reversed, _autoPlay;
        int timesLeft, generation;
        float elapsed;

        public Transition(GComponent owner) { this.owner = owner; }

        internal void AddLabel(string label, float time) { labels.Add(new KeyValuePair<string, float>(label, time)); }

        public bool playing { get; private set; }

        /// <summary>Setting true plays the transition now if its owner is on stage, and whenever the owner is added to the stage.</summary>
        public bool autoPlay
        {
            get { return _autoPlay; }
            set
            {
                _autoPlay = value;
                if (value && owner != null && owner.onStage) Play(autoPlayRepeat, autoPlayDelay, null);
            }
        }

        public void Play() { Play(1, 0, null); }
        public void Play(PlayCompleteCallback onComplete) { Play(1, 0, onComplete); }
        /// <summary>times &lt;= 0 repeats until stopped.</summary>
        public void Play(int times, float delay, PlayCompleteCallback onComplete) { Start(times, delay, onComplete, false); }
        public void PlayReverse() { Start(1, 0, null, true); }
        public void PlayReverse(PlayCompleteCallback onComplete) { Start(1, 0, onComplete, true); }

        public void SetHook(string label, TransitionHook callback)
        {
            if (callback == null) hooks.Remove(label);
            else hooks[label] = callback;
        }

        public void ClearHooks() { hooks.Clear(); }

        /// <summary>Stops playing; the completion callback is not called.</summary>
        public void Stop() { Stop(true, false); }

        /// <summary>
        /// In this stub, setToComplete is ignored and nothing is moved to the final state, whereas
        /// FairyGUI's Stop puts the animated properties at their end values when setToComplete is
        /// true.
        /// </summary>
        public void Stop(bool setToComplete, bool processCallback)
        {
            if (!playing) return;
            playing = false;
            running.Remove(this);
            var callback = onComplete;
            onComplete = null;
            if (processCallback) callback?.Invoke();
        }

        void Start(int times, float delay, PlayCompleteCallback callback, bool reverse)
        {
            Stop(true, false);
            if (!hooked) { hooked = true; UnityEngine.EngineLoop.AddUpdater(Tick); }
            timesLeft = times <= 0 ? -1 : times;
            elapsed = -delay;
            reversed = reverse;
            onComplete = callback;
            fired.Clear();
            generation++;
            playing = true;
            running.Add(this);
        }

        static void Tick(float dt)
        {
            foreach (var t in running.ToArray())
                if (t.playing) t.Advance(dt);
        }

        void Advance(float dt)
        {
            elapsed += dt;
            if (elapsed < 0) return;
            float pos = Math.Min(elapsed, totalDuration);
            int run = generation;
            for (int i = 0; i < labels.Count; i++)
            {
                float at = reversed ? totalDuration - labels[i].Value : labels[i].Value;
                if (at <= pos && fired.Add(i) && hooks.TryGetValue(labels[i].Key, out var hook)) hook();
                if (!playing || run != generation) return;   // a hook stopped or restarted it
            }
            if (elapsed < totalDuration) return;
            if (timesLeft > 0) timesLeft--;
            if (timesLeft == 0)
            {
                Stop(true, true);
                return;
            }
            elapsed = totalDuration > 0 ? elapsed - totalDuration : 0;
            fired.Clear();
        }
    }
}

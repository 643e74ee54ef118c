// Stand-in for DOTween (DG.Tweening), not the real library: tweens that the player loop
// (UnityEngine.EngineLoop.AddUpdater) advances, with delay, duration, ease, auto-kill and an
// OnComplete callback at the end. Only what the game's scripts and the FairyGUI stand-in call.
using System;
using System.Collections.Generic;

namespace DG.Tweening.Plugins { }
namespace DG.Tweening.Plugins.Options { }

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    /// <summary>
    /// Only a subset of DOTween's Ease values; any of the real library's other eases are not
    /// available in this stub.
    /// </summary>
    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad, InQuart, OutQuart, InOutQuart, OutBounce }

    /// <summary>A running animation. Updated every frame by the loop until complete or killed.</summary>
    public abstract class Tween
    {
        internal float delay, duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true;
        internal TweenCallback onComplete;
        internal object target;
        public bool isComplete { get; private set; }
        public bool isKilled { get; private set; }

        public bool IsActive() { return !isKilled; }
        public bool IsPlaying() { return !isKilled && !isComplete; }

        /// <summary>Stops the tween; with complete = true it jumps to the end value and calls OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (isKilled) return;
            if (complete && !isComplete) Finish();
            isKilled = true;
            DOTween.Remove(this);
        }

        /// <summary>Back to the start value and played again (delay included).</summary>
        public void Restart(bool includeDelay = true)
        {
            if (isKilled) return;
            elapsed = includeDelay ? 0 : delay;
            isComplete = false;
            Rewound();
            DOTween.Add(this);
        }

        internal abstract void Apply(float easedProgress);
        internal virtual void Rewound() { }

        /// <summary>Advances by dt; returns false when the tween leaves the update list.</summary>
        internal bool Update(float dt)
        {
            if (isKilled || isComplete) return false;
            if (target is UnityEngine.Object uo && uo == null) { Kill(); return false; } // target destroyed
            elapsed += dt;
            float t = elapsed - delay;
            if (t < 0) return true;
            if (t < duration) { Apply(Evaluate(ease, t / duration)); return true; }
            Finish();
            if (autoKill && !isKilled) { isKilled = true; }
            return false;
        }

        void Finish()
        {
            Apply(1f);
            isComplete = true;
            onComplete?.Invoke();
        }

        internal static float Evaluate(Ease ease, float p)
        {
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InQuad: return p * p;
                case Ease.InOutQuad: return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
                case Ease.InQuart: return p * p * p * p;
                case Ease.OutQuart: { float q = 1 - p; return 1 - q * q * q * q; }
                case Ease.InOutQuart: { float q = 1 - p; return p < 0.5f ? 8 * p * p * p * p : 1 - 8 * q * q * q * q; }
                case Ease.OutBounce:
                    if (p < 1 / 2.75f) return 7.5625f * p * p;
                    if (p < 2 / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
                    if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
                    p -= 2.625f / 2.75f; return 7.5625f * p * p + 0.984375f;
                default: return 1 - (1 - p) * (1 - p); // OutQuad, DOTween's default
            }
        }
    }

    /// <summary>A tween of one value between its value at start (after the delay) and an end value.</summary>
    public class Tweener : Tween
    {
        readonly Func<Action<float>> begin;   // captures the start value, returns the interpolator
        Action<float> apply;

        internal Tweener(Func<Action<float>> begin, float duration, object target)
        {
            this.begin = begin;
            this.duration = duration;
            this.target = target;
            DOTween.Add(this);
        }

        internal override void Apply(float p)
        {
            if (apply == null) apply = begin();
            apply(p);
        }

        internal override void Rewound()
        {
            if (apply != null) apply(0f);
        }

        /// <summary>Restarts from the current value instead of the first start value.</summary>
        internal void RestartFromHere() { apply = null; Restart(); }
    }

    /// <summary>Creation of generic tweens and the per-frame update of all running tweens.</summary>
    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween t)
        {
            if (!hooked) { hooked = true; UnityEngine.EngineLoop.AddUpdater(Step); }
            if (!running.Contains(t)) running.Add(t);
        }

        internal static void Remove(Tween t) { running.Remove(t); }

        static void Step(float dt)
        {
            foreach (var t in running.ToArray())
                if (!t.Update(dt)) running.Remove(t);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(() => { float from = getter(); return p => setter(from + (endValue - from) * p); }, duration, null);
        }

        public static Tweener To(DOGetter<UnityEngine.Vector2> getter, DOSetter<UnityEngine.Vector2> setter, UnityEngine.Vector2 endValue, float duration)
        {
            return new Tweener(() =>
            {
                var from = getter();
                return p => setter(new UnityEngine.Vector2(from.x + (endValue.x - from.x) * p, from.y + (endValue.y - from.y) * p));
            }, duration, null);
        }

        public static Tweener To(DOGetter<UnityEngine.Vector3> getter, DOSetter<UnityEngine.Vector3> setter, UnityEngine.Vector3 endValue, float duration)
        {
            return new Tweener(() =>
            {
                var from = getter();
                return p => setter(new UnityEngine.Vector3(from.x + (endValue.x - from.x) * p,
                    from.y + (endValue.y - from.y) * p, from.z + (endValue.z - from.z) * p));
            }, duration, null);
        }
    }

    /// <summary>Settings chained on a tween; each returns the tween.</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKill) where T : Tween { t.autoKill = autoKill; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    /// <summary>Tweens of Unity objects.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored in this stub, and the value moves smoothly; in DOTween,
        /// true rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOLocalMoveY(this UnityEngine.Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(() =>
            {
                float from = target.localPosition.y;
                return p =>
                {
                    var v = target.localPosition;
                    v.y = from + (endValue - from) * p;
                    target.localPosition = v;
                };
            }, duration, target);
        }

        /// <summary>
        /// As above, snapping is ignored here, unlike DOTween, where it rounds the position to
        /// whole numbers.
        /// </summary>
        public static Tweener DOLocalMove(this UnityEngine.Transform target, UnityEngine.Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition, v => target.localPosition = v, endValue, duration).SetTarget(target);
        }

        /// <summary>
        /// As above, snapping is ignored here, unlike DOTween, where it rounds the position to
        /// whole numbers.
        /// </summary>
        public static Tweener DOMove(this UnityEngine.Transform target, UnityEngine.Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position, v => target.position = v, endValue, duration).SetTarget(target);
        }

        public static Tweener DOScale(this UnityEngine.Transform target, UnityEngine.Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration).SetTarget(target);
        }
    }
}

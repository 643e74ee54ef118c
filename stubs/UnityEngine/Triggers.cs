// Stand-in for Unity's physics (not Unity), only as far as the game's scripts use it: when a trigger collider
// (isTrigger) starts to overlap another collider, the scripts of both objects get OnTriggerEnter(Collider other).
// Checked once a frame on the colliders' world bounds; no rigid bodies, no other physics.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Triggers
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Step()
        {
            var all = EngineLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>())
                .Where(c => c.enabled && !Doomed(c.transform)).ToList();
            var bounds = all.Select(c => c.bounds).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                if (all[i].isTrigger)
                    for (int j = 0; j < all.Count; j++)
                        if ((j > i || !all[j].isTrigger) && all[i].gameObject != all[j].gameObject && Overlap(bounds[i], bounds[j]))
                            now.Add((all[i], all[j]));
            foreach (var (a, b) in now)
                if (!touching.Contains((a, b))) { Enter(a, b); Enter(b, a); }
            touching = now;
        }

        // An object being destroyed (Destroy) is gone before the physics of the next frame, as in Unity.
        static bool Doomed(Transform t) => t != null && (t.gameObject.destroyQueued || Doomed(t.parent));

        static bool Overlap(Bounds a, Bounds b) =>
            a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;

        static void Enter(Collider self, Collider other)
        {
            if (!self || !other) return;
            foreach (var b in self.gameObject.GetComponents<MonoBehaviour>())
            {
                var m = b.GetType().GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new[] { typeof(Collider) }, null);
                if (m == null || !b.isActiveAndEnabled) continue;
                try { m.Invoke(b, new object[] { other }); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
        }
    }
}

// Stand-in for Unity: the trigger part of the physics step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Each physics step: overlapping enabled colliders (one a trigger, one side with a Rigidbody) get OnTriggerEnter/Exit.</summary>
    internal static class Physics
    {
        private static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

        internal static void Clear() { _touching.Clear(); }

        private static bool Live(Collider c) { return c && c.enabled && c.go.activeInHierarchy; }

        /// <summary>New overlaps get OnTriggerEnter, ended ones OnTriggerExit; a pair whose collider was switched off is forgotten silently.</summary>
        internal static void Step()
        {
            List<Collider> all = Runtime.colliders.FindAll(Live);
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.Body(), rb = b.Body();
                    if ((a.isTrigger || b.isTrigger) && (ra != null || rb != null) && ra != rb && Overlap(a, b)) now.Add((a, b));
                }
            foreach (var p in now) if (!_touching.Contains(p)) Send(p, "OnTriggerEnter");
            foreach (var p in _touching) if (!now.Contains(p) && Live(p.Item1) && Live(p.Item2)) Send(p, "OnTriggerExit");
            _touching = now;
        }

        private static void Send((Collider, Collider) p, string message)
        {
            Tell(p.Item1, p.Item2, message);
            Tell(p.Item2, p.Item1, message);
        }
        /// <summary>The message goes to the scripts of the collider's object and of its Rigidbody's object.</summary>
        private static void Tell(Collider self, Collider other, string message)
        {
            if (!self || !other) return;
            Rigidbody r = self.Body();
            foreach (GameObject go in r == null || r.go == self.go ? new[] { self.go } : new[] { self.go, r.go })
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed) Messages.Call(mb, message, other);
        }

        private static bool Overlap(Collider a, Collider b)
        {
            a.World(out Vector3 ca, out Vector3 ha, out float radA);
            b.World(out Vector3 cb, out Vector3 hb, out float radB);
            if (radA >= 0f && radB >= 0f) return (ca - cb).sqrMagnitude <= (radA + radB) * (radA + radB);
            if (radA >= 0f || radB >= 0f)
            {
                bool aSphere = radA >= 0f;
                Vector3 d = aSphere ? ca - cb : cb - ca, h = aSphere ? hb : ha;
                var q = new Vector3(Math.Clamp(d.x, -h.x, h.x), Math.Clamp(d.y, -h.y, h.y), Math.Clamp(d.z, -h.z, h.z));
                return (d - q).sqrMagnitude <= (aSphere ? radA * radA : radB * radB);
            }
            Vector3 e = ca - cb;
            return Math.Abs(e.x) <= ha.x + hb.x && Math.Abs(e.y) <= ha.y + hb.y && Math.Abs(e.z) <= ha.z + hb.z;
        }
    }
}

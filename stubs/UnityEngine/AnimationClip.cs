// Stand-in for Unity: UnityEngine.AnimationClip, here a blank clip: a length and its events.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>A blank clip (moves nothing) with a length and events.</summary>
    public class AnimationClip : Object
    {
        private List<AnimationEvent> _events = new List<AnimationEvent>();
        /// <summary>
        /// Every clip here is 1 second long unless the length is set internally, because there are
        /// no curves to measure; in Unity a clip's length comes from its keyframes.
        /// </summary>
        public float length { get; internal set; } = 1f;
        public AnimationEvent[] events { get { return _events.ToArray(); } set { _events = new List<AnimationEvent>(value); } }
        public void AddEvent(AnimationEvent evt) { _events.Add(evt); }
        internal Object CloneClip() { var c = (AnimationClip)ShallowCopy(); c._events = new List<AnimationEvent>(_events); return c; }

        /// <summary>Fires, in play order, the events whose time lies between from (included only when first) and to.</summary>
        internal void Fire(GameObject go, float from, float to, bool first)
        {
            bool fwd = from <= to;
            List<AnimationEvent> due = _events.FindAll(e => (fwd ? e.time > from && e.time <= to : e.time < from && e.time >= to) || first && e.time == from);
            due.Sort((a, b) => fwd ? a.time.CompareTo(b.time) : b.time.CompareTo(a.time));
            foreach (AnimationEvent e in due)
            {
                bool received = false;
                foreach (Component c in go.components.ToArray())
                {
                    MethodInfo m = c is MonoBehaviour mb && !mb.destroyed ? Messages.Find(mb.GetType(), e.functionName) : null;
                    if (m == null) continue;
                    received = true;
                    ParameterInfo[] ps = m.GetParameters();
                    Type t = ps.Length == 1 ? ps[0].ParameterType : null;
                    object p = t == typeof(AnimationEvent) ? e : t == typeof(float) ? e.floatParameter : t == typeof(int) ? e.intParameter
                        : t == typeof(string) ? (object)e.stringParameter : e.objectReferenceParameter;
                    Messages.Call((MonoBehaviour)c, e.functionName, p);
                }
                if (!received) Debug.LogError("'" + go.name + "' AnimationEvent '" + e.functionName + "' on animation '" + name + "' has no receiver! Are you missing a component?");
            }
        }
    }
}

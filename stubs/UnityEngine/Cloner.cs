// Stand-in for Unity: what Object.Instantiate does (copy a hierarchy with its components).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>Copies objects as Instantiate does; references inside the copied tree point to the copies.</summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object copy = original is AnimationClip clip ? clip.CloneClip() : original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root = Copy(src, map);
            root.name = src.name + "(Clone)";
            foreach (Object o in map.Values) if (o is Component c && !(c is Transform)) Fix(c, map);
            Transform t = root.transform;
            if (parent == null) { Runtime.AddRoot(root); t.localPosition = src.transform.position; t.localRotation = src.transform.rotation; }
            else { t.parentT = parent; parent.children.Add(t); }
            Runtime.ActivateNew(root);
            return map[original];
        }

        /// <summary>Copies the tree: objects and their components (scripts not yet awake), outside the scene.</summary>
        private static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false, src.transform is RectTransform) { placeholder = src.placeholder, tag = src.tag, activeSelfFlag = src.activeSelfFlag };
            Runtime.RemoveRoot(go);
            Transform st = src.transform, t = go.transform;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (st is RectTransform sr) ((RectTransform)t).sizeDelta = sr.sizeDelta;
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var n = (Component)c.ShallowCopy();
                n.go = go;
                if (n is MonoBehaviour mb) mb.awoken = mb.started = mb.live = false;
                go.components.Add(n);
                Runtime.Attached(n);
                map[c] = n;
            }
            foreach (Transform ch in st.children)
            {
                Transform ct = Copy(ch.go, map).transform;
                ct.parentT = t;
                t.children.Add(ct);
            }
            return go;
        }

        /// <summary>Fields that point into the copied tree point to the copies; events start without listeners.</summary>
        private static void Fix(Component c, Dictionary<Object, Object> map)
        {
            // This visits every instance field, public or private, up to Component, but remaps
            // only a direct Object value. Unity's Instantiate copies only serialized fields, and
            // it also remaps references held in serialized arrays and lists.
            for (Type ty = c.GetType(); ty != typeof(Component); ty = ty.BaseType)
                foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                    else if (v is UnityEventBase e) f.SetValue(c, Activator.CreateInstance(e.GetType()));
                }
            c.OnCloned();
        }
    }
}

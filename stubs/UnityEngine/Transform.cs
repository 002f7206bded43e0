// Stand-in for Unity: UnityEngine.Transform, position, rotation, scale and the parent/child tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Place of an object in the tree and in space (local values relative to the parent).</summary>
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent { get { return parentT; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }
        /// <summary>Moves under p (null: a root); worldPositionStays keeps the world place; activity follows the new parent.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = go.activeInHierarchy;
            if (parentT != null) parentT.children.Remove(this); else Runtime.RemoveRoot(go);
            parentT = p;
            if (p != null) p.children.Add(this); else Runtime.AddRoot(go);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p != null ? p.lossyScale : new Vector3(1f, 1f, 1f);
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Runtime.ActiveChanged(go, was);
        }
        private static float Div(float a, float b) { return b == 0f ? a : a / b; }

        /// <summary>Moves to this place among its siblings.</summary>
        public void SetSiblingIndex(int index)
        {
            List<Transform> list = parentT != null ? parentT.children : null;
            if (list == null) { Runtime.MoveRoot(go, index); return; }
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        /// <summary>
        /// lossyScale is internal in this stub; in Unity it is public and read-only.
        /// </summary>
        internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

        internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
        }

        /// <summary>Child at a path "a/b" (null when missing); on a placeholder the missing part of the path is made.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform c = t.children.Find(x => x.go.name == part);
                // On a placeholder object this stub creates each missing part of the path as a
                // placeholder child sharing the asset, so Find never gives null there; Unity's
                // Transform.Find gives null for a missing child.
                if (c == null && !go.placeholder) return null;
                if (c == null)
                {
                    c = new GameObject(part, true, true) { placeholder = true }.transform;
                    c.parentT = t;
                    t.children.Add(c);
                    c.go.asset = go.asset;
                }
                t = c;
            }
            return t;
        }
    }
}

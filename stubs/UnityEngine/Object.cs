// Stand-in for Unity: UnityEngine.Object, the base of everything the engine owns.
namespace UnityEngine
{
    /// <summary>Base of engine objects: a name, and "== null" once destroyed.</summary>
    public class Object
    {
        private static int _nextId;
        internal int id = ++_nextId;
        internal bool destroyed;
        internal string objName = "";

        /// <summary>Name of the object (a component shares its GameObject's name).</summary>
        public string name { get { return GetName(); } set { SetName(value); } }
        internal virtual string GetName() { return objName; }
        internal virtual void SetName(string value) { objName = value; }
        internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); o.id = ++_nextId; return o; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object x ? this == x : o == null && destroyed; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj) { if (obj) Runtime.ScheduleDestroy(obj); }
        /// <summary>Destroys the object at once.</summary>
        public static void DestroyImmediate(Object obj) { if (obj) Runtime.DestroyNow(obj, true); }
        /// <summary>Keeps the root of this object alive across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            Transform t = go.transform;
            while (t.parentT != null) t = t.parentT;
            t.go.keepOnLoad = true;
        }

        /// <summary>A copy: of a GameObject (or a component's GameObject) with its tree and components, awake if active.</summary>
        public static Object Instantiate(Object original) { return Cloner.Clone(original, null); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent); }
    }
}

// Stand-in for Unity: UnityEngine.GameObject, a node of the object tree holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An object in the scene: a Transform plus components.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        /// <summary>Made from missing art: Find makes missing children, GetComponent adds missing components.</summary>
        internal bool placeholder;
        /// <summary>A loaded asset (prefab), not part of the scene.</summary>
        internal bool asset;
        internal bool keepOnLoad;
        private readonly Transform _transform;

        /// <summary>A new active root object holding these components.</summary>
        public GameObject(string name, params Type[] components) : this(name, false, false) { foreach (Type t in components) AddComponent(t); }
        internal GameObject(string name, bool isAsset, bool rect)
        {
            objName = name;
            asset = isAsset;
            _transform = rect ? new RectTransform() : new Transform();
            _transform.go = this;
            components.Add(_transform);
            if (!isAsset) Runtime.AddRoot(this);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>Tag; any name is accepted.</summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy { get { return activeSelfFlag && !destroyed && (_transform.parentT == null ? !asset : _transform.parentT.go.activeInHierarchy); } }

        /// <summary>Activates or deactivates the object; its tree gets OnEnable/OnDisable (and a first Awake).</summary>
        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            Runtime.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        /// <summary>Adds a component; on an active object a script's Awake and OnEnable run at once.</summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Runtime.Attached(c);
            if (activeInHierarchy && c is MonoBehaviour mb) Runtime.Wake(mb);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        /// <summary>First component of this type; on a placeholder a missing one is added.</summary>
        internal Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract ? AddComponent(type) : null;
        }
        public T[] GetComponents<T>() { return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }
    }
}

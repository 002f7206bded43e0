// Stand-in for Unity: UnityEngine.Component, something attached to a GameObject.
namespace UnityEngine
{
    /// <summary>Part of a GameObject; shortcuts to its object, transform and siblings.</summary>
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        internal override string GetName() { return go.name; }
        internal override void SetName(string value) { go.name = value; }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }

        /// <summary>Called by Instantiate on the fresh copy, to give it its own copies of owned state.</summary>
        internal virtual void OnCloned() { }
    }
}

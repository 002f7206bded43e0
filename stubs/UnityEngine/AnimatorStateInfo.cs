// Stand-in for Unity: UnityEngine.AnimatorStateInfo, facts about an Animator's current state.
namespace UnityEngine
{
    /// <summary>The current state: its name, length, and normalized time (whole part = passes done).</summary>
    public struct AnimatorStateInfo
    {
        internal string stateName;
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        /// <summary>True when the state has this name (or "Base Layer.name").</summary>
        public bool IsName(string name) { return stateName != null && (name == stateName || name == "Base Layer." + stateName); }
    }
}

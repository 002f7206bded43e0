// Stand-in for Unity: UnityEngine.AnimatorUpdateMode, which clock an Animator follows.
namespace UnityEngine
{
    /// <summary>Normal follows game time; UnscaledTime ignores timeScale.</summary>
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
}

// Stand-in for Unity: UnityEngine.AnimatorUpdateMode, which clock an Animator follows.
namespace UnityEngine
{
    /// <summary>UnscaledTime ignores timeScale (the default, 0, follows game time).</summary>
    public enum AnimatorUpdateMode { UnscaledTime = 2 }
}

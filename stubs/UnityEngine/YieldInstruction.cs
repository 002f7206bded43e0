// Stand-in for Unity: UnityEngine.YieldInstruction, base of what coroutines yield.
namespace UnityEngine
{
    /// <summary>Base of the engine's coroutine waits.</summary>
    public class YieldInstruction { }
}

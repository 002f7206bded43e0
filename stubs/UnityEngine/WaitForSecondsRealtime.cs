// Stand-in for Unity: UnityEngine.WaitForSecondsRealtime, a coroutine wait in unscaled time.
namespace UnityEngine
{
    /// <summary>Waits the given seconds of unscaled time.</summary>
    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }
}

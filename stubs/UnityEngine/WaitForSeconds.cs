// Stand-in for Unity: UnityEngine.WaitForSeconds, a coroutine wait in game (scaled) time.
namespace UnityEngine
{
    /// <summary>Waits the given seconds of scaled game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

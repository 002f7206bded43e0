// Stand-in for Unity: UnityEngine.MonoBehaviour, the base of game scripts.
using System.Collections;

namespace UnityEngine
{
    /// <summary>A script: its Awake, OnEnable, Start, Update ... are found by name and run by the frame loop.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        /// <summary>Runs the routine now up to its first yield, then after Update each frame it is due.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine); }
        public void StopAllCoroutines() { Coroutine.Stop(this); }
    }
}

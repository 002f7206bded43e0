// Stand-in for Unity: UnityEngine.Coroutine and the engine's coroutine scheduler.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A running coroutine: its stack of nested routines and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        private static readonly List<Coroutine> _all = new List<Coroutine>();
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private MonoBehaviour _owner;
        internal bool done;
        private object _wait;
        private float _until;
        private int _frame;

        private Coroutine() { }

        internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine)
        {
            if (!mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { _owner = mb };
            c._stack.Push(routine);
            _all.Add(c);
            c.Run();
            return c;
        }
        internal static void Stop(MonoBehaviour mb)
        {
            foreach (Coroutine c in _all) if (c._owner == mb) c.done = true;
        }
        internal static void Clear() { _all.Clear(); }

        /// <summary>After Update: resumes each coroutine whose wait is over.</summary>
        internal static void Tick()
        {
            foreach (Coroutine c in _all.ToArray()) if (!c.done && c._owner && c.Due()) c.Run();
            _all.RemoveAll(c => c.done || !c._owner);
        }

        private bool Due()
        {
            if (_wait is Coroutine other) return other.done;
            if (_frame >= Runtime.frame) return false;
            if (_wait is WaitForSeconds) return Time.time + 1e-5f >= _until;
            if (_wait is WaitForSecondsRealtime) return Time.realtimeSinceStartup + 1e-5f >= _until;
            // Any other yielded value, such as WaitForEndOfFrame or WaitForFixedUpdate, resumes on
            // a tick of a later frame. In Unity, WaitForEndOfFrame resumes at the end of the same
            // frame and WaitForFixedUpdate resumes after the physics step.
            return !(_wait is AsyncOperation op) || op.isDone;
        }

        /// <summary>Runs to the next yield: a nested IEnumerator runs inside; null waits a frame.</summary>
        private void Run()
        {
            while (!done)
            {
                IEnumerator top = _stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (System.Exception e) { Debug.LogException(e); done = true; return; }
                if (done) return;
                if (!moved)
                {
                    _stack.Pop();
                    if (_stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { _stack.Push(nested); continue; }
                if (y is Coroutine other && other.done) continue;
                _wait = y;
                _frame = Runtime.frame;
                if (y is WaitForSeconds w) _until = Time.time + w.seconds;
                if (y is WaitForSecondsRealtime r) _until = Time.realtimeSinceStartup + r.seconds;
                return;
            }
        }
    }
}

// Stand-in for Unity: UnityEngine.AsyncOperation, a background scene load that finishes in a later frame.
namespace UnityEngine
{
    /// <summary>Progress of a load: 0.9 while held back by allowSceneActivation = false, 1 and isDone once done.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        private float _progress;
        public bool isDone { get; private set; }
        public float progress { get { return isDone ? 1f : _progress; } }
        public bool allowSceneActivation { get; set; } = true;

        /// <summary>At the start of each frame while pending: loaded (0.9), and the scene replaced once activation is allowed.</summary>
        internal void Advance()
        {
            _progress = 0.9f;
            if (!allowSceneActivation) return;
            Runtime.pendingLoad = null;
            Runtime.LoadNow(scene);
            isDone = true;
        }
    }
}

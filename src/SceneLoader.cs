using UnityEngine;

namespace SceneMoudle
{
    /// <summary>
    /// One background scene load that holds the loaded scene back until ActiveScene is called.
    /// </summary>
    public class SceneLoader
    {
        /// <summary>
        /// The engine stops a held-back load at this progress.
        /// </summary>
        private const float LOADED_PROGRESS = 0.9f;

        private AsyncOperation _operation;

        public SceneLoader(AsyncOperation operation)
        {
            _operation = operation;
            _operation.allowSceneActivation = false;
        }

        /// <summary>
        /// Load progress from 0 to 1; 1 once the scene is loaded and waits to start.
        /// </summary>
        public float CurProcess
        {
            get { return Mathf.Clamp01(_operation.progress / LOADED_PROGRESS); }
        }

        /// <summary>
        /// True once the scene is loaded and waits to start.
        /// </summary>
        public bool IsLoadComplete
        {
            get { return _operation.progress >= LOADED_PROGRESS; }
        }

        /// <summary>
        /// Lets the loaded scene replace the current one and start.
        /// </summary>
        public void ActiveScene()
        {
            _operation.allowSceneActivation = true;
        }
    }
}

namespace SceneMoudle
{
    /// <summary>
    /// Loads scenes by build index through the engine's scene manager.
    /// </summary>
    public class SceneManager
    {
        private static SceneManager _instance;

        /// <summary>
        /// 单例
        /// </summary>
        public static SceneManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SceneManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Replaces the current scene with the scene at this build index; objects kept by
        /// DontDestroyOnLoad stay.
        /// </summary>
        public void LoadSceneByIndex(int index)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(index);
        }

        /// <summary>
        /// Loads the scene of this type.
        /// </summary>
        public void LoadSceneByIndex(SceneType type)
        {
            LoadSceneByIndex((int)type);
        }

        /// <summary>
        /// Loads the scene at this build index in the background, showing no loading scene. The
        /// scene waits, loaded, until the returned loader's ActiveScene lets it start.
        /// </summary>
        public SceneLoader LoadSceneWithOutLoadingScene(int index)
        {
            return new SceneLoader(UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(index));
        }
    }
}

// Stand-in for Unity: UnityEngine.SceneManagement.SceneManager; scenes are builders registered by the host.
namespace UnityEngine.SceneManagement
{
    /// <summary>Loads scenes by build index: at the start of the next frame the old scene ends and the registered builder runs.</summary>
    public static class SceneManager
    {
        /// <summary>Replaces the scene at the start of the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { LoadSceneAsync(sceneBuildIndex); }
        /// <summary>Loads in the background; the scene replaces the current one once allowSceneActivation is true.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (!Runtime.scenes.ContainsKey(sceneBuildIndex))
            {
                Debug.LogError("Scene with build index: " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            return Runtime.pendingLoad = new AsyncOperation { scene = sceneBuildIndex };
        }
    }
}

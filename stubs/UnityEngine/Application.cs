// Stand-in for Unity: UnityEngine.Application, player facts the host can set.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>Save folder, language, version; Quit runs OnApplicationQuit.</summary>
    public static class Application
    {
        private static string _persistentDataPath = Path.Combine(AppContext.BaseDirectory, "save");

        /// <summary>Folder of the save files and the PlayerPrefs file; the host sets it.</summary>
        public static string persistentDataPath
        {
            get { return _persistentDataPath; }
            set { PlayerPrefs.Forget(); _persistentDataPath = value; }
        }
        /// <summary>The device language; the host sets it (default English).</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static string version { get { return "1.0"; } }

        /// <summary>Runs OnApplicationQuit on the scripts of active objects, saves PlayerPrefs, and returns.</summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Runtime.Quit();
            PlayerPrefs.Save();
        }
    }
}

using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the game as the start does: a fresh save folder, the scenes registered, frames stepped,
/// buttons clicked and the screen dump read.
/// </summary>
public static class Play
{
    public static readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

    static Play()
    {
        Directory.CreateDirectory(SaveDir);
        Application.persistentDataPath = SaveDir;
    }

    /// <summary>Ends everything and empties the save, as a new user on a new device.</summary>
    public static void Fresh()
    {
        Reset();
        foreach (string f in Directory.GetFiles(SaveDir))
            File.Delete(f);
    }

    /// <summary>Ends everything but keeps the save, as a later launch.</summary>
    public static void Reset()
    {
        Host.Reset();
        Time.timeScale = 1;
        foreach (Type t in typeof(FirstIn).Assembly.GetTypes())
        {
            FieldInfo f = t.IsGenericTypeDefinition ? null : t.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
            if (f != null && f.FieldType == t)
                f.SetValue(null, null);
        }
        Scenes.Register();
    }

    /// <summary>Loads scene 0 and lets it settle.</summary>
    public static void Launch()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Run(3);
    }

    public static void Run(float seconds)
    {
        for (int n = (int)MathF.Round(seconds * 30); n > 0; n--)
            Host.Step(1f / 30);
    }

    public static void Click(string path, float settle = 2)
    {
        Assert.True(Host.Click(path), "nothing to press at " + path + "\n" + Host.Dump());
        Run(settle);
    }

    public static void Key(KeyCode key, float settle = 0.2f)
    {
        Host.Press(key);
        Run(settle);
    }

    public static string Screen
    {
        get { return Host.Dump(); }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

// Console start: does the part of a Unity player build. It sets the save folder and the system
// language, registers what scenes 0, 2 and 3 hold as their scene files would, loads scene 0 and
// steps frames while it runs the commands typed on standard input.
const float FRAME = 1f / 30;
// Game time run after a click or typed text (a dialog's out and in clips last 1 s each), and after a key.
const float SETTLE = 2f;
const float KEY_SETTLE = 0.2f;

string save = "save", lang = null;
var scenes = new List<string>();
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--lang") lang = args[++i];
    else if (args[i] == "--scene") scenes.Add(args[++i]);
    else save = args[i];
}
Directory.CreateDirectory(save);
Application.persistentDataPath = Path.GetFullPath(save);
lang ??= CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
Application.systemLanguage = lang == "zh" ? SystemLanguage.Chinese : SystemLanguage.English;

Scenes.Register();

if (scenes.Count == 0)
{
    UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    Run(SETTLE);
}
// Each --scene script is added after the one before has run.
foreach (string scene in scenes)
{
    new GameObject(scene).AddComponent(typeof(FirstIn).Assembly.GetType(scene));
    Run(SETTLE);
}

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] cmd = line.Trim().Split(' ', 2);
    string arg = cmd.Length > 1 ? cmd[1] : "";
    try
    {
        float settle = SETTLE;
        switch (cmd[0])
        {
            case "click": Report(Host.Click(arg), arg); break;
            case "type": string[] p = arg.Split(' ', 2); Report(Host.Type(p[0], p.Length > 1 ? p[1] : ""), p[0]); break;
            case "key": Host.Press(Key(arg)); settle = KEY_SETTLE; break;
            case "hold": Host.Hold(Key(arg)); settle = KEY_SETTLE; break;
            case "release": Host.Release(Key(arg)); settle = KEY_SETTLE; break;
            case "wait": settle = float.Parse(arg, CultureInfo.InvariantCulture); break;
            case "screen": Console.WriteLine(Host.Dump()); continue;
            case "quit": Application.Quit(); return;
            case "": continue;
            default: Console.WriteLine("unknown command: " + cmd[0]); continue;
        }
        Run(settle);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.Message);
    }
}
Application.Quit();

static void Run(float seconds)
{
    for (int n = (int)MathF.Round(seconds / FRAME); n > 0; n--) Host.Step(FRAME);
}

static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);

static void Report(bool found, string path)
{
    if (!found) Console.WriteLine("nothing to press at " + path);
}

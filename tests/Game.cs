using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the example's scenes as a new run of the program would, and drives them with the
/// example's own commands.
/// </summary>
static class Game
{
    /// <summary>
    /// A new run on the given device: empty prefs, the statics a new process starts with, the Android
    /// channel set; returns what the run prints.
    /// </summary>
    public static StringWriter Start(string channel = "", RuntimePlatform platform = RuntimePlatform.Android)
    {
        EngineHost.Platform = platform;
        PlayerPrefs.DeleteAll();
        Environment.SetEnvironmentVariable("ANDROID_CHANNEL", channel);
        typeof(SDKManager).GetField("Hide", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        SDKManager.type = null;
        GUIManager.lvl_num = GUIManager.player_num = 0;
        GammeManager.next1 = false;
        var output = new StringWriter();
        Console.SetOut(output);
        Scenes.Start();
        return output;
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line);
        }
    }

    /// <summary>
    /// From the splash through the menus to the Gameplay scene, 0.1 s after it loads.
    /// </summary>
    public static void Race(int level, int boat)
    {
        Run("wait 3.1", "click GUIManager LevelSelection " + level, "click GUIManager PlayerSelection " + boat, "wait 5.1");
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static Transform Child(string parent, int index)
    {
        return GameObject.Find(parent).transform.GetChild(index);
    }

    public static GameObject ActiveRival()
    {
        return Enumerable.Range(0, 10).Select(i => Child("Oppent", i).gameObject).First(rival => rival.activeSelf);
    }

    public static int Count(StringWriter output, string text)
    {
        return output.ToString().Split(text).Length - 1;
    }
}

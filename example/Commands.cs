using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's input, physics and screen, one typed command a line.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            // A tap on a button: click OBJECT METHOD [VALUE].
            case "click" when words.Length is 3 or 4:
                Find(words[1])?.SendMessage(words[2], words.Length == 3 ? null : int.TryParse(words[3], out int number) ? number : words[3]);
                return;
            // A message from the Android side, as UnitySendMessage sends it: message OBJECT METHOD TEXT,
            // where TEXT is the rest of the line and always a string.
            case "message" when words.Length >= 4:
                Find(words[1])?.SendMessage(words[2], line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries)[3]);
                return;
            case "key" when words.Length == 3 && Enum.TryParse(words[1], out KeyCode key) && words[2] is "down" or "up":
                if (words[2] == "down")
                {
                    EngineHost.KeyDown(key);
                }
                else
                {
                    EngineHost.KeyUp(key);
                }
                return;
            case "tilt" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x):
                EngineHost.Acceleration = new Vector3(x, 0, 0);
                return;
            case "touch" when words.Length == 3:
                if (Find(words[1]) is { } a && Find(words[2]) is { } b && !EngineHost.Contact(a, b))
                {
                    Console.WriteLine(words[1] + " and " + words[2] + " can't touch: one has no collider");
                }
                return;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                EngineHost.Run(seconds);
                return;
            case "show" when words.Length == 1:
                Show();
                return;
        }
        Console.WriteLine("unknown command: " + line);
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (!found)
        {
            Console.WriteLine("no active object named " + name);
        }
        return found;
    }

    /// <summary>
    /// Every active object that shows a text, a button, a camera or a body, by its path.
    /// </summary>
    static void Show()
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            var parts = new List<string>();
            if (t.GetComponent<Text>() is { } text)
            {
                parts.Add("text \"" + text.text + "\"");
            }
            if (t.GetComponent<Button>() is { } button)
            {
                parts.Add("button" + (button.interactable ? "" : " (not interactable)"));
            }
            if (t.GetComponent<Camera>() is { } || t.GetComponent<Rigidbody>() is { })
            {
                parts.Add("at " + t.position);
            }
            if (parts.Count > 0)
            {
                Console.WriteLine(PathOf(t) + ": " + string.Join(", ", parts));
            }
        }
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}

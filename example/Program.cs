using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads "Main Menu", then takes a line at a time from standard input, runs a
/// frame after each and prints the screen.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Add();
        SceneManager.LoadScene("Main Menu");
        Play("");
        string line;
        while (!EngineHost.quit && (line = Console.ReadLine()) != null)
        {
            Play(line);
        }
    }

    /// <summary>
    /// "wait S" lets S seconds of game time run. "OBJECT METHOD [ARG]" sends METHOD, within the
    /// next frame, to the active object of that name: a tap, ARG an int where it parses as one,
    /// or, for OnTriggerEnter, Stay and Exit, a crossing by the Collider of the object tagged ARG.
    /// A scene loaded by the frame gets its first frame before the screen is printed.
    /// </summary>
    public static void Play(string line)
    {
        string[] words = line.Trim().Split(' ', 3);
        Action input = null;
        if (words[0] == "wait" && words.Length > 1)
        {
            EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words.Length > 1)
        {
            GameObject target = GameObject.Find(words[0]);
            object arg = words.Length > 2 ? int.TryParse(words[2], out int n) ? n : words[2] : null;
            if (words[1].StartsWith("OnTrigger") && arg != null)
            {
                arg = GameObject.FindWithTag(words[2])?.GetComponent<Collider>();
            }
            if (target == null || arg == null && words.Length > 2)
            {
                Console.WriteLine("No active object named " + (target == null ? words[0] : "with the tag " + words[2]));
                return;
            }
            input = () => target.SendMessage(words[1], arg);
        }
        if (EngineHost.Frame(input))
        {
            EngineHost.Frame();
        }
        Print();
    }

    /// <summary>
    /// The scene's name, then each active object under the Canvas, indented by depth, with its
    /// Text where it has one.
    /// </summary>
    static void Print()
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas != null)
        {
            Print(canvas.transform, "  ");
        }
    }

    static void Print(Transform parent, string indent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                Text text = child.GetComponent<Text>();
                Console.WriteLine(indent + child.name + (text != null ? ": " + text.text : ""));
                Print(child, indent + "  ");
            }
        }
    }
}

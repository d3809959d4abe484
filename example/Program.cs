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
    /// "wait S" lets S seconds of game time run. "TRIGGER OnTriggerEnter TAG" (also Stay and Exit)
    /// is a crossing of the active object TRIGGER by the Collider of the object tagged TAG. Any other
    /// line is the name of a button on screen, tapped within the next frame. A scene loaded by the
    /// frame gets its first frame before the screen is printed.
    /// </summary>
    public static void Play(string line)
    {
        string[] words = line.Trim().Split(' ', 3);
        Action input = null;
        if (words[0] == "wait" && words.Length > 1)
        {
            EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words.Length > 2 && words[1].StartsWith("OnTrigger"))
        {
            GameObject trigger = GameObject.Find(words[0]);
            Collider other = GameObject.FindWithTag(words[2])?.GetComponent<Collider>();
            if (trigger == null || other == null)
            {
                Console.WriteLine(trigger == null ? "No active object named " + words[0] : "No active object with the tag " + words[2]);
                return;
            }
            input = () => trigger.SendMessage(words[1], other);
        }
        else if (line.Trim() != "")
        {
            Button button = GameObject.Find(line.Trim())?.GetComponent<Button>();
            if (button == null)
            {
                Console.WriteLine("No button named " + line.Trim() + " on screen");
                return;
            }
            input = () => button.target.gameObject.SendMessage(button.method, button.argument);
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

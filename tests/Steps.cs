using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The player's steps, through the example's own command lines.
/// </summary>
static class Steps
{
    static StringWriter output;

    static Steps()
    {
        Scenes.Add();
    }

    /// <summary>
    /// A clean start in "Main Menu": a new save, time running, ads loaded, the output caught.
    /// </summary>
    public static void Start()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Advertisement.noAdLoaded = false;
        Advertisement.isInitialized = false;
        EngineHost.quit = false;
        Console.SetOut(output = new StringWriter());
        SceneManager.LoadScene("Main Menu");
        Play("");
    }

    public static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Play(line);
        }
    }

    /// <summary>
    /// What was printed since the last call.
    /// </summary>
    public static string Said()
    {
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }

    public static string Scene() => SceneManager.GetActiveScene().name;
    public static bool Shown(string name) => GameObject.Find(name) != null;
    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
}

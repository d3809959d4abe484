using System;
using System.IO;
using System.Linq;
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
        Advertisement.initializeFrame = -1;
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

    public static readonly string[] FreeRun = { "Play", "Free Run", "wait 4" };

    /// <summary>
    /// From a clean start, with level n unlocked, through the mode, bike 1 and level n into "Game"
    /// (in a race the countdown has just begun); then the given lines.
    /// </summary>
    public static void Race(int level, params string[] then) => Enter("Race", "Race", level, then);
    public static void TimeAttack(int level, params string[] then) => Enter("Time Attack", "Time", level, then);

    static void Enter(string mode, string kind, int level, string[] then)
    {
        Start();
        PlayerPrefs.SetInt(kind + "Levels", level);
        Play("Play", mode, "Play", kind + " Level " + level, "Next", "wait 4");
        Play(then);
    }

    /// <summary>
    /// The position checkpoint crossed in the given place: the opponents ahead cross first.
    /// </summary>
    public static string[] Crossing(int place)
    {
        var lines = new System.Collections.Generic.List<string>();
        for (int i = 1; i < place; i++)
        {
            lines.Add("PositionCalculationHandler OnTriggerEnter opp" + i + "Collider");
        }
        lines.Add("PositionCalculationHandler OnTriggerEnter Player");
        return lines.ToArray();
    }

    /// <summary>
    /// Two laps to the finish line, past the position checkpoint in the given place.
    /// </summary>
    public static string[] Finish(int place)
    {
        return Crossing(place).Concat(new[] { "RaceCPFinishActivator OnTriggerEnter Player", "LapCheckpointHandler OnTriggerEnter Player",
            "RaceCPFinishActivator OnTriggerEnter Player", "RaceFinishHandler OnTriggerEnter Player" }).ToArray();
    }

    public static string Scene() => SceneManager.GetActiveScene().name;
    public static bool Shown(string name) => GameObject.Find(name) != null;
    public static bool Frozen => InGameModeSelecter.playerTemp.GetComponent<Rigidbody>().isKinematic;
    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static player loop, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene through the example's builders on a save file of KEY=VALUE lines, and drives
/// it with the example's commands.
/// </summary>
static class Play
{
    /// <summary>
    /// A first-stage game in progress: the new game's locks, looking at 1N.
    /// </summary>
    static readonly string[] stage1 =
    {
        "CHAPTERNUM=1", "NOWSTAGE=1", "DIRECTION=1N", "SCENE=BLANK", "SCENESTOCK1=BLANK", "SCENESTOCK2=BLANK",
        "SCENESTOCK3=BLANK", "SCENESTOCK4=BLANK", "FLAG3=True", "FLAG4=True", "FLAG5=True", "FLAG7=True"
    };

    public static void Start(string scene, params string[] save)
    {
        string path = Path.GetTempFileName();
        File.WriteAllLines(path, save);
        PlayerPrefs.Load(path);
        File.Delete(path);
        Screen.width = 720;
        Screen.height = 1280;
        Debug.lines.Clear();
        Scenes.Register();
        PlayerLoop.Load(scene);
    }

    /// <summary>
    /// Main on the stage-1 save, with the given keys changed.
    /// </summary>
    public static void Stage1(params string[] save)
    {
        Start("Main", stage1.Concat(save).ToArray());
    }

    public static void Do(params string[] commands)
    {
        Debug.lines.Clear();
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    public static List<string> Shown
    {
        get { return Program.Screen(); }
    }

    public static string[] Buttons
    {
        get { return Shown.Last().Split(' ').Skip(1).ToArray(); }
    }

    public static bool Heard(string sound)
    {
        return Debug.lines.Contains("sound " + sound);
    }

    public static string Saved(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static string Loaded
    {
        get { return PlayerLoop.loadedScene; }
    }
}

/*
 * Runs the game's scenes from a text console. Main reads the arguments, loads the saved
 * preferences and the first scene, then passes each line of standard input to Command, which turns
 * it into a tap, a button click, a wait or a quit on PlayerLoop. After each command, Print writes
 * any scene change that was announced, then what Screen finds visible, then the log and sound
 * lines that Debug gathered. The preferences go back to the same file when input ends or the
 * player quits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game's scenes as text, doing the engine's part: loads a scene, runs its frames,
/// feeds taps and clicks from standard input, and prints what is on screen.
/// </summary>
public static class Program
{
    const string Usage = "usage: tap X Y | click NAME | wait SECONDS | quit";

    public static void Main(string[] args)
    {
        string prefs = "playerprefs.txt";
        string scene = "Title";
        // A "--prefs" followed by a value picks the preferences file. Any other argument is a
        // scene name, so the last one wins, and a "--prefs" with nothing after it is itself taken
        // as the scene.
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length)
            {
                prefs = args[++i];
            }
            else
            {
                scene = args[i];
            }
        }

        // Preferences are loaded and the builders registered before the first load, because Load
        // runs the scene's Awake and Start at once.
        PlayerPrefs.Load(prefs);
        Scenes.Register();
        PlayerLoop.Load(scene);
        Print();
        string line;
        // The loop ends at end of input or right after quit, and in either case the preferences
        // below are saved.
        while ((line = Console.ReadLine()) != null && Command(line))
        {
            Print();
        }
        PlayerPrefs.Save(prefs);
    }

    /// <summary>
    /// Runs one command; false once the player quits.
    /// </summary>
    public static bool Command(string line)
    {
        // A null separator list splits on any whitespace and empty entries are dropped, so "  tap
        // 1  2 " gives three words.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        float x, y;
        // A tap whose coordinates don't parse falls through to the usage line, as does any unknown
        // or miscounted command.
        if (words.Length == 3 && words[0] == "tap" && Number(words[1], out x) && Number(words[2], out y))
        {
            PlayerLoop.Tap(x, y);
        }
        else if (words.Length == 2 && words[0] == "click")
        {
            PlayerLoop.Click(words[1]);
        }
        else if (words.Length == 2 && words[0] == "wait" && Number(words[1], out x))
        {
            PlayerLoop.Wait(x);
        }
        else if (words.Length == 1 && words[0] == "quit")
        {
            PlayerLoop.Quit();
            return false;
        }
        else
        {
            Debug.lines.Add(Usage);
        }
        return true;
    }

    /// <summary>
    /// Each active object that shows a sprite, not a fully transparent one, then the active buttons.
    /// </summary>
    public static List<string> Screen()
    {
        List<string> shown = new List<string>();
        foreach (GameObject o in PlayerLoop.Objects)
        {
            SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
            Image image = o.GetComponent<Image>();
            // The sprite renderer is checked first. An alpha of 0 hides it, and then the object is
            // shown only if it also has an Image with a sprite.
            if (renderer != null && renderer.sprite != null && renderer.material.color.a > 0)
            {
                shown.Add(o.name + " = " + renderer.sprite.name);
            }
            else if (image != null && image.sprite != null)
            {
                shown.Add(o.name + " = " + image.sprite.name);
            }
        }
        // Buttons are listed whether or not they show a sprite, in the order their objects were
        // created.
        shown.Add("buttons: " + string.Join(" ", PlayerLoop.Objects.Where(o => o.GetComponent<Button>() != null).Select(o => o.name)));
        return shown;
    }

    static void Print()
    {
        if (PlayerLoop.loadedScene != null)
        {
            Console.WriteLine("scene " + PlayerLoop.loadedScene);
            // Cleared so that the scene line is printed once per load, not after every command.
            PlayerLoop.loadedScene = null;
        }
        Screen().ForEach(Console.WriteLine);
        // Cleared after printing so that each command shows only the log and sound lines it
        // caused.
        Debug.lines.ForEach(Console.WriteLine);
        Debug.lines.Clear();
    }

    static bool Number(string word, out float value)
    {
        // Invariant culture makes "1.5" parse the same way whatever the machine's locale.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}

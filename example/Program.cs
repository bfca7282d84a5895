/*
 * Main passes each non-blank line that doesn't start with # to Do. Do sets stubbed input, sets a
 * MasterScript slider or toggle, invokes a MasterScript method by name, or runs frames with keys
 * held. Requests runs between frames and after every command: a requested level load becomes a
 * full Scene.Build, and a quit request ends the loop. Master and Status look objects up by name on
 * each call, so they follow the newest scene.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. Builds the scene, reads one command a line from standard input, runs it,
/// and prints one status line after each; sounds and logged errors print as they come.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            bool goOn = Do(line);
            Console.WriteLine(Status());
            if (!goOn) { Console.WriteLine("quit"); return; }
        }
    }

    /// <summary>Runs one command; false once the game has asked to quit.</summary>
    public static bool Do(string command)
    {
        // Only the first space splits, so "30 Left, Up" gives the command "30" and the rest "Left,
        // Up".
        string[] words = command.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        MasterScript ms = Master;
        switch (words[0])
        {
            case "mouse":
                string[] xy = rest.Split(' ');
                Input.mousePosition = new Vector3(Number(xy[0]), Number(xy[1]), 0);
                break;
            case "axis":
                string[] axis = rest.Split(' ');
                Input.axes[axis[0]] = Number(axis[1]);
                break;
            case "click":
                // The rest must name a public MasterScript method that takes no arguments.
                typeof(MasterScript).GetMethod(rest).Invoke(ms, null);
                break;
            case "slider":
                string[] slider = rest.Split(' ');
                ((Slider)typeof(MasterScript).GetField(slider[0]).GetValue(ms)).value = Number(slider[1]);
                ms.SetColours();
                break;
            case "toggle":
                string[] toggle = rest.Split(' ');
                ((Toggle)typeof(MasterScript).GetField(toggle[0]).GetValue(ms)).isOn = toggle[1] == "on";
                ms.SetColours();
                break;
            default:
                // Any other first word is parsed as an integer frame count, so an unknown command
                // word throws here.
                int frames = int.Parse(words[0], CultureInfo.InvariantCulture);
                foreach (string key in rest.Split(',').Select(k => k.Trim()).Where(k => k.Length > 0)) Input.held.Add(key);
                // Requests is checked before each frame. A scene load asked for in one frame is
                // built before the next, and a quit stops the run early.
                for (int i = 0; i < frames && Requests(); i++) Engine.RunFrame();
                // Keys are released after the run so that they don't stay held into the next
                // command.
                Input.held.Clear();
                break;
        }
        return Requests();
    }

    /// <summary>Carries out what the game asked of the engine: a scene load rebuilds the scene; false on quit.</summary>
    static bool Requests()
    {
        // The request is cleared first so that the same load isn't done twice.
        if (Application.requestedLevel != null) { Application.requestedLevel = null; Scene.Build(); }
        return !Application.quitRequested;
    }

    static MasterScript Master => (MasterScript)GameObject.Find("_masterController").GetComponent(typeof(MasterScript));

    /// <summary>
    /// The invariant culture keeps "0.5" parsing the same under any system locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static string Status()
    {
        MasterScript ms = Master;
        string panels = string.Join(",", new[] { ms.topMenuObj, ms.levelSelectObj, ms.aboutObj, ms.optionsObj, ms.clearDataObj, ms.reviewControlsObj, ms.helpObj, ms.helpControls }
            .Where(p => p.activeSelf).Select(p => p.name));
        // Newlines in the progress text become " / " so that the status stays on one line.
        string s = $"frame {Engine.frameCount} | panels {panels} | playing {ms.playing} | level {ms.currentLevelInt} | done {ms.levelsDone} teddies {ms.teddiesDone}"
            + $" | progress \"{ms.progressText.text.Replace("\n", " / ")}\" | help \"{ms.helpText.text}\"";
        GameObject player = GameObject.Find("Player"), exit = GameObject.Find("Exit");
        if (player != null)
        {
            var p = (PlayerScript)player.GetComponent(typeof(PlayerScript));
            s += $" | player {player.transform.position} axis {p.fixedAxis} rot {p.localRot} charge {p.charge} key {p.hasKey} teddy {p.hasTeddy} dying {p.dying}";
        }
        if (exit != null)
        {
            var e = (ExitScript)exit.GetComponent(typeof(ExitScript));
            s += $" | door open {e.open} locked {e.locked}";
        }
        return s + $" | camera {GameObject.Find("Main Camera").transform.position}";
    }
}

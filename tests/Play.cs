using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Runs the example's scene from fresh saved data, with the example's own commands.</summary>
public static class Play
{
    public static readonly List<string> Log = new List<string>();

    public static void Fresh()
    {
        string prefs = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
        File.Delete(prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
        Debug.output = Log.Add;
        Log.Clear();
        Input.held.Clear();
        Input.axes.Clear();
        Input.mousePosition = Vector3.zero;
        Application.quitRequested = false;
        Scene.Build();
    }

    public static void Run(params string[] commands)
    {
        foreach (string c in commands) Host.Do(c);
    }

    /// <summary>From the top menu into level 1, as a player does.</summary>
    public static void Level() => Run("click Topmenu_Play", "100", "2 return");

    /// <summary>The plain walk of level 1: key, charge, forcefield, door, teddy, back to the door and out.</summary>
    public static void Finish() => Run("188 right", "8 left", "5 down");

    public static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));
    public static MasterScript Master => Get<MasterScript>("_masterController");
    public static PlayerScript Player => Get<PlayerScript>("Player");
    public static ExitScript Exit => Get<ExitScript>("Exit");
    public static Vector3 Pos(string name) => GameObject.Find(name).transform.position;
    public static bool Shown(string name) => GameObject.Find(name).GetComponent<Renderer>().enabled;
    public static bool Heard(string clip) => Log.Any(l => l.StartsWith("sound: " + clip + " "));
}

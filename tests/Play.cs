using System;
using System.IO;
using UnityEngine;

/// <summary>Runs the example's scene from fresh saved data, as the example does.</summary>
public static class Play
{
    public static void Fresh()
    {
        string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
        Scene.Build();
    }
}

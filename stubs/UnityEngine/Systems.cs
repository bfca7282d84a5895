// A stand-in for the Unity engine: physics, input, the camera's ray, saved preferences, the application and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>An axis-aligned box at the object's position, scaled by its localScale.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>The nearest box that the ray enters within maxDistance; a box the ray starts in is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            bool found = false;
            foreach (GameObject g in Engine.scene.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).ToList())
                foreach (BoxCollider box in g.components.OfType<BoxCollider>().Where(b => b.enabled))
                {
                    // Only enabled BoxColliders are tested in this stub, and each box stays
                    // axis-aligned because the object's rotation is ignored, whereas Unity turns a
                    // BoxCollider with its transform and also hits other collider types.
                    Vector3 s = g.transform.localScale, c = g.transform.position + new Vector3(box.center.x * s.x, box.center.y * s.y, box.center.z * s.z);
                    float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                    float[] lo = { c.x - Math.Abs(box.size.x * s.x) / 2, c.y - Math.Abs(box.size.y * s.y) / 2, c.z - Math.Abs(box.size.z * s.z) / 2 };
                    float[] hi = { 2 * c.x - lo[0], 2 * c.y - lo[1], 2 * c.z - lo[2] };
                    float near = float.NegativeInfinity, far = float.PositiveInfinity;
                    for (int i = 0; i < 3; i++)
                    {
                        if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) { near = 1; far = 0; } continue; }
                        float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                        near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
                    }
                    if (near < 0 || near > far || near > maxDistance || (found && near >= hit.distance)) continue;
                    found = true;
                    hit = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = box };
                }
            return found;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed at 800 by 600 here, whereas Unity reports the real window size.
        /// </summary>
        public static int width = 800;
        public static int height = 600;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>A ray from the camera through a pixel, with a perspective of fieldOfView degrees up and down.</summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
            var local = new Vector3((2 * p.x / Screen.width - 1) * tan * Screen.width / Screen.height, (2 * p.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public static class Input
    {
        /// <summary>Set by the host: the engine names of the keys and buttons held, the mouse, and named axes.</summary>
        public static readonly HashSet<string> held = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }
        static HashSet<string> heldBefore = new HashSet<string>(), downNow = new HashSet<string>();
        static Vector3 mouseBefore, mouseDelta;

        internal static void BeginFrame()
        {
            downNow = new HashSet<string>(held.Except(heldBefore));
            heldBefore = new HashSet<string>(held);
            mouseDelta = mousePosition - mouseBefore;
            mouseBefore = mousePosition;
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => downNow.Contains(name);
        public static bool GetButton(string name) => name == "LeftMouse" ? GetKey("mouse 0") : GetKey(name);
        /// <summary>
        /// An axis name with no value gives 0 in this stub, unlike Unity, which throws an
        /// ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string name) => name == "Mouse X" ? mouseDelta.x * 0.1f : name == "Mouse Y" ? mouseDelta.y * 0.1f : axes.TryGetValue(name, out float v) ? v : 0;
    }

    /// <summary>Kept in a file (PLAYERPREFS_PATH, by default playerprefs.txt in the working folder) so that they last between runs.</summary>
    public static class PlayerPrefs
    {
        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";
        static Dictionary<string, string> Read() => File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        static void Set(string key, string value) { var all = Read(); all[key] = value; Write(all); }
        static void Write(Dictionary<string, string> all) => File.WriteAllLines(Path, all.Select(p => p.Key + "\t" + p.Value));
        static string Get(string key, string kind) => Read().TryGetValue(key, out string v) && v.StartsWith(kind) ? v.Substring(kind.Length) : null;

        public static int GetInt(string key, int defaultValue) => Get(key, "i:") is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue) => Get(key, "f:") is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture));
        public static void DeleteAll() => Write(new Dictionary<string, string>());
    }

    public static class Application
    {
        /// <summary>Set by the host: the scenes in the build, and which is loaded.</summary>
        public static List<string> scenes = new List<string>();
        public static int loadedLevel;
        /// <summary>Requests kept for the host to carry out.</summary>
        public static int? requestedLevel;
        public static bool quitRequested;

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= scenes.Count) Debug.LogError($"Scene with build index {index} couldn't be loaded because it has not been added to the build settings.");
            else requestedLevel = index;
        }
        public static void LoadLevel(string name)
        {
            if (!scenes.Contains(name)) Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            else requestedLevel = scenes.IndexOf(name);
        }
        /// <summary>
        /// This only sets a flag for the host, whereas in a built player Unity's Quit closes the
        /// application.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel = QualityLevel.Simple;
    }

    public static class Debug
    {
        /// <summary>Where the log goes; the console unless the host says otherwise.</summary>
        public static Action<string> output = Console.WriteLine;
        public static void Log(object message) => output("log: " + message);
        public static void LogError(object message) => output("error: " + message);
        /// <summary>
        /// Both do nothing in this stub, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }
}

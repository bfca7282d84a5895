// A stand-in for the Unity engine: objects, components, the scene and the frame that runs the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = source.CopyInto(null, map);
            // Fields of each copy that point at an original object or component in the copied tree
            // are repointed to its copy. All other fields, private ones included, keep the
            // original's values and share its arrays and lists. Unity copies only serialized
            // fields, arrays deeply, and leaves other fields at their initial values.
            foreach (object made in map.Values)
                for (Type t = made.GetType(); t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(made) is Object v && map.TryGetValue(v, out object to))
                            f.SetValue(made, to);
            copy.name = source.name + "(Clone)";
            copy.Enter();
            return original is Component c ? copy.GetComponent(c.GetType()) : copy;
        }

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.pendingDestroy.Add(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public bool activeSelf => active;
        internal bool inScene;
        public int layer;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }
        GameObject(string name, bool enter)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (enter) Enter();
        }

        internal void Enter()
        {
            inScene = true;
            if (!Engine.scene.Contains(this)) Engine.scene.Add(this);
            foreach (Transform child in transform) child.gameObject.Enter();
        }
        internal void Leave()
        {
            inScene = false;
            Engine.scene.Remove(this);
            foreach (Transform child in transform) child.gameObject.Leave();
        }

        internal GameObject CopyInto(Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(name, false) { layer = layer, active = active };
            map[this] = copy; map[transform] = copy.transform;
            copy.transform.CopyPose(transform);
            copy.transform.parent = parent;
            foreach (Component c in components.Skip(1))
            {
                Component made = c.Clone();
                made.gameObject = copy;
                if (made is MonoBehaviour m) m.started = false;
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in transform) child.gameObject.CopyInto(copy.transform, map);
            return copy;
        }

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        /// <summary>An active object in the scene with exactly this name.</summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 pos;
        Quaternion rot = Quaternion.identity;
        Transform parentT;
        readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Scale here affects nothing else, while in Unity a parent's scale also scales its
        /// children's world positions.
        /// </summary>
        public Vector3 localScale = new Vector3(1, 1, 1);

        internal void CopyPose(Transform t) { pos = t.pos; rot = t.rot; localScale = t.localScale; }

        public Transform parent
        {
            get => parentT;
            set { parentT?.children.Remove(this); parentT = value; value?.children.Add(this); }
        }
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        /// <summary>
        /// Only direct children are matched, by exact name; Unity's Find also takes a path such as
        /// "a/b".
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

        /// <summary>The world position; children move with it.</summary>
        public Vector3 position
        {
            get => pos;
            set
            {
                if (float.IsNaN(value.x) || float.IsNaN(value.y) || float.IsNaN(value.z)) { Debug.LogError($"transform.position assign attempt for '{gameObject.name}' is not valid. Input position is {{ NaN, NaN, NaN }}."); return; }
                Vector3 delta = value - pos;
                pos = value;
                foreach (Transform c in children) c.position = c.pos + delta;
            }
        }
        /// <summary>The world rotation; children turn with it about this transform.</summary>
        public Quaternion rotation
        {
            get => rot;
            set
            {
                if (value.HasNaN) { Debug.LogError($"transform.rotation assign attempt for '{gameObject.name}' is not valid. Input rotation is {{ NaN, NaN, NaN, NaN }}."); return; }
                Quaternion turn = value * Quaternion.Inverse(rot);
                rot = value;
                foreach (Transform c in children) { c.position = pos + turn * (c.pos - pos); c.rotation = turn * c.rot; }
            }
        }
        public Vector3 eulerAngles { get => rot.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 up => rot * Vector3.up;
        public Vector3 TransformDirection(Vector3 d) => rot * d;
        public void Rotate(float x, float y, float z) => rotation = rot * Quaternion.Euler(x, y, z);
        public void Translate(float x, float y, float z) => position = pos + rot * new Vector3(x, y, z);
        public void LookAt(Vector3 target, Vector3 worldUp)
        {
            Vector3 dir = target - pos;
            if (float.IsNaN(dir.x) || float.IsNaN(dir.y) || float.IsNaN(dir.z)) rotation = new Quaternion(float.NaN, float.NaN, float.NaN, float.NaN);
            else if (dir.sqrMagnitude < 1e-10f) Debug.Log("Look rotation viewing vector is zero");
            else rotation = Quaternion.LookRotation(dir, worldUp);
        }
    }

    /// <summary>
    /// The engine's own side, which Unity keeps to itself: the scene, the frame and prefabs. The host (the
    /// example) calls it; the scripts never do.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        public static int frameCount;

        /// <summary>Takes an object built by the host out of the scene, so that only its copies run.</summary>
        public static GameObject Prefab(GameObject go) { go.Leave(); return go; }

        /// <summary>Unloads every object of the scene, as loading a scene does.</summary>
        public static void ClearScene()
        {
            foreach (GameObject g in scene.ToList()) g.destroyed = true;
            scene.Clear();
            pendingDestroy.Clear();
        }

        static IEnumerable<MonoBehaviour> Behaviours(bool started) => scene.ToList().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => b.started == started && !b.destroyed);

        /// <summary>Runs one frame: Start, FixedUpdate, Update, then the pending Destroys.</summary>
        public static void RunFrame()
        {
            frameCount++;
            Input.BeginFrame();
            // Start runs for every script of an active object, enabled or not, while Unity waits
            // until a script is enabled. The loop repeats, so scripts on objects made during Start
            // also start in this frame.
            for (var fresh = Behaviours(false).ToList(); fresh.Count > 0; fresh = Behaviours(false).ToList())
                foreach (MonoBehaviour b in fresh) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs once per frame here, where Unity runs it zero or more times per
            // frame on its own time step. Awake, OnEnable and LateUpdate are never called.
            foreach (MonoBehaviour b in Behaviours(true).ToList()) if (b.enabled && !b.destroyed) Call(b, "FixedUpdate");
            foreach (MonoBehaviour b in Behaviours(true).ToList()) if (b.enabled && !b.destroyed) Call(b, "Update");
            foreach (Animation a in scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animation>())) a.Advance(0.02f);
            foreach (Object o in pendingDestroy.ToList())
            {
                if (o is GameObject g) { g.Leave(); foreach (GameObject d in Tree(g)) { d.destroyed = true; foreach (Component c in d.components) c.destroyed = true; } }
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
                else o.destroyed = true;
            }
            pendingDestroy.Clear();
        }

        static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { Debug.LogError($"{e.InnerException.GetType().Name} in {b.GetType().Name}.{method}: {e.InnerException.Message}"); }
        }
    }
}

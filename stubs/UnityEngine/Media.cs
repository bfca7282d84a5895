// A stand-in for the Unity engine: what would be drawn, animated and heard. Nothing is drawn; the state is kept.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Texture : Object { }

    /// <summary>Keeps its pixels; Apply is where the engine would upload them.</summary>
    public class Texture2D : Texture
    {
        public readonly int width, height;
        readonly Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        public void SetPixel(int x, int y, Color c) => pixels[y * width + x] = c;
        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public void Apply() { }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>Each renderer has a material of its own, as the engine gives one on first use.</summary>
        public Material material = new Material();
        internal override Component Clone()
        {
            var r = (Renderer)base.Clone();
            r.material = new Material { name = material?.name, mainTexture = material?.mainTexture };
            return r;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUISkin : Object { }

    public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

    public class AnimationState
    {
        public float speed = 1, time, length = 1;
        public float normalizedTime { get => time / length; set => time = value * length; }
    }

    /// <summary>Plays one named clip at a time; its state's time runs on with the frames.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        public WrapMode wrapMode;

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        public bool Play(string name) { if (playing != name) this[name].time = 0; playing = name; return true; }
        public void CrossFade(string name) => Play(name);
        public void CrossFade(string name, float fadeLength) => Play(name);
        public bool IsPlaying(string name) => playing == name;
        public void Stop() => playing = null;
        internal void Advance(float dt) { if (playing != null) this[playing].time += dt * this[playing].speed; }
        internal override Component Clone() { var a = new Animation { wrapMode = wrapMode }; return a; }
    }

    public class AudioClip : Object { }

    /// <summary>The speaker: Play writes one line with the clip's name, volume and pitch.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;
        public AudioClip clip;
        public void Play() => Debug.output(string.Format(CultureInfo.InvariantCulture, "sound: {0} volume {1:0.00} pitch {2:0.00}", clip?.name, volume, pitch));
    }

    public class ParticleEmitter : Component
    {
        public float minEmission = 10, maxEmission = 20;
        public int particleCount;
        /// <summary>Lets out a burst of between minEmission and maxEmission particles.</summary>
        public void Emit() => particleCount += (int)Random.Range(minEmission, maxEmission);
    }

    public class ParticleAnimator : Component
    {
        Color[] colors = { Color.yellow, Color.yellow, Color.yellow, Color.yellow, Color.yellow };
        /// <summary>A copy of the five colours; assign it back to change them.</summary>
        public Color[] colorAnimation { get => (Color[])colors.Clone(); set => colors = (Color[])value.Clone(); }
    }
}

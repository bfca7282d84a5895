// A stand-in for the Unity engine: the UI controls the scripts read and write. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float v;
        /// <summary>Kept within 0..1.</summary>
        public float value { get => v; set => v = Mathf.Clamp(value, 0, 1); }
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

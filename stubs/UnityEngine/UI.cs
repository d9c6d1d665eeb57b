// A plain stand-in for the Unity engine, which can't be had here: the UI parts src/ reads and
// writes. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        public float value;
    }
}

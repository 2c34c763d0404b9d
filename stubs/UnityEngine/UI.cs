// Stand-in for the Unity engine: the UI components the scripts use, kept plain.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(0, 0, 0, 1);
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Empty: a namespace from another library is seen only through a type in it.
    /// </summary>
    public class EventSystem
    {
    }
}

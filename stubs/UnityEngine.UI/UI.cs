/*
 * Stand-in for the engine's UI components: each keeps the value that the scripts or the host set.
 */
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }
}

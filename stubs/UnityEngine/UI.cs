// Stand-in for Unity's UI (Text, Image, Button) and Sprite: the values they show, nothing drawn.
namespace UnityEngine
{
    public class Sprite : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

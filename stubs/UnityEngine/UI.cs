// Stand-in for the Unity engine's UI (not the engine): nothing is drawn; each element keeps what
// the scripts set, for the host to show.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }

        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }
}

namespace UnityEngine.EventSystems
{
}

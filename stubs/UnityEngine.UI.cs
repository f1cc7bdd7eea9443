// Stand-in for Unity's UI (UnityEngine.UI), which is not here: only what the game's scripts call.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

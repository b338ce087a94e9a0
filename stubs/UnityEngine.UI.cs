// Stand-in for Unity's UI (UnityEngine.UI): a text and a button that hold their state; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }
}

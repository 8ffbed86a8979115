// Stand-in for the engine's UI text: the text that an input field on the screen writes.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

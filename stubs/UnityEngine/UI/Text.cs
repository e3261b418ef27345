// Stand-in for the Unity engine's Text (UnityEngine.UI): holds the string it would show.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
    }
}

// Stand-in for the Unity engine's VerticalLayoutGroup (UnityEngine.UI): holds the spacing between its children.
namespace UnityEngine.UI
{
    public class VerticalLayoutGroup : MonoBehaviour
    {
        public float spacing;
    }
}

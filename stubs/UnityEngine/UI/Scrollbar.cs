// Stand-in for the Unity engine's Scrollbar (UnityEngine.UI): a component the level map looks up; nothing is drawn.
namespace UnityEngine.UI
{
    public class Scrollbar : MonoBehaviour
    {
    }
}

// Stand-in for the Unity engine's ScrollRect (UnityEngine.UI): holds how far it is scrolled across (0 left, 1 right).
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public float horizontalNormalizedPosition;
    }
}

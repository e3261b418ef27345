// Stand-in for the Unity engine's GridLayoutGroup (UnityEngine.UI): marks a grid container; no layout is computed.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : MonoBehaviour
    {
    }
}

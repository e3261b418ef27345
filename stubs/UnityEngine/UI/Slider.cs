// Stand-in for the Unity engine's Slider (UnityEngine.UI): holds the value it would show.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

// Stand-in for the Unity engine's Slider (UnityEngine.UI): holds the value it would show, kept
// between minValue and maxValue as Unity keeps it.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float minValue = 0f;

        public float maxValue = 1f;

        [SerializeField]
        private float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = Mathf.Clamp(value, minValue, maxValue); }
        }
    }
}

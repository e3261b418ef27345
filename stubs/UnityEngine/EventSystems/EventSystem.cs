// Stand-in for the Unity engine's EventSystem (UnityEngine.EventSystems): touches reach the UI only while an
// active, enabled EventSystem exists; current is the first one enabled.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        private static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();

        public static EventSystem current
        {
            get
            {
                s_EventSystems.RemoveAll(s => !s || !s.isActiveAndEnabled);
                return s_EventSystems.Count > 0 ? s_EventSystems[0] : null;
            }
        }

        private void OnEnable()
        {
            if (!s_EventSystems.Contains(this))
            {
                s_EventSystems.Add(this);
            }
        }

        private void OnDisable()
        {
            s_EventSystems.Remove(this);
        }
    }
}

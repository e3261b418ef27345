// Stand-in for the Unity engine's BaseEventData (UnityEngine.EventSystems): an event sent by an EventSystem.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        protected readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }
    }
}

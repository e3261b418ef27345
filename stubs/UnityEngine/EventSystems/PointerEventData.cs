// Stand-in for the Unity engine's PointerEventData (UnityEngine.EventSystems): a touch sent to the object under it.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }
}

// Stand-in for the Unity engine's IDragHandler (UnityEngine.EventSystems): a component that takes a drag.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}

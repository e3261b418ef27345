// Stand-in for the Unity engine's IPointerDownHandler (UnityEngine.EventSystems): a component that takes a pointer press.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

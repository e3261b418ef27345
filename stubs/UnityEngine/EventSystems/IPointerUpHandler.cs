// Stand-in for the Unity engine's IPointerUpHandler (UnityEngine.EventSystems): a component that takes a pointer release.
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

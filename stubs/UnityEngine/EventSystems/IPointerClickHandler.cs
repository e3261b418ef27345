// Stand-in for the Unity engine's IPointerClickHandler (UnityEngine.EventSystems): a component that takes a click (down and up on the same object).
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

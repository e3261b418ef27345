// Stand-in for the Unity engine's PointerEventData (UnityEngine.EventSystems): a touch sent to the object under it;
// the game's handlers read nothing from it.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }
}

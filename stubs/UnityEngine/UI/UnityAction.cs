// Stand-in for the Unity engine's UnityAction (UnityEngine.Events): the callback a UnityEvent holds.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

// Stand-in for the Unity engine's ExecuteEvents (UnityEngine.EventSystems): sends a touch's events to the
// handlers of one object. Click is the host's way of touching an object.
using System;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        // Only while go is active in the hierarchy and an active, enabled EventSystem exists: pointer down, up and
        // click go to every enabled handler on go. True if anything received them.
        public static bool Click(GameObject go)
        {
            EventSystem system = EventSystem.current;
            if (!go || !go.activeInHierarchy || system == null)
            {
                return false;
            }
            PointerEventData data = new PointerEventData();
            bool received = Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            received |= Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            received |= Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
            return received;
        }

        // As in Unity, a handler's exception is logged and the others still run.
        private static bool Send<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
        {
            bool received = false;
            foreach (T handler in go.GetComponents<T>())
            {
                Behaviour b = handler as Behaviour;
                if (!go.activeInHierarchy || (b != null && !b.isActiveAndEnabled))
                {
                    continue;
                }
                received = true;
                try
                {
                    call(handler);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return received;
        }
    }
}

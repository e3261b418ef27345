// Stand-in for the Unity engine's Button (UnityEngine.UI): a click that reaches it runs its onClick listeners.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour, IPointerClickHandler
    {
        // Listeners added at run time belong to this button: a clone starts with none, as in Unity.
        private readonly ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled)
            {
                m_OnClick.Invoke();
            }
        }
    }
}

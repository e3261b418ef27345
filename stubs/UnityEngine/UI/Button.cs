// Stand-in for the Unity engine's Button (UnityEngine.UI): marks a pressable UI object; the game takes its touches
// through its own EventTriggerListener, so the button itself holds nothing.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
    }
}

// Stand-in for the Android side of UnityPlayer.UnitySendMessage: a hidden object (not under the Canvas) whose
// coroutines carry the activity's answers to the game on a later frame.
namespace UnityEngine
{
    internal class AndroidMessenger : MonoBehaviour
    {
    }
}

// Stand-in for the Unity engine's YieldInstruction (UnityEngine): base of the values a coroutine may yield to wait.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}

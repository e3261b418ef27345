// Stand-in for the Unity engine's NavMeshAgent (UnityEngine): a path-finding mover the code only switches off.
namespace UnityEngine
{
    public sealed class NavMeshAgent : Behaviour
    {
    }
}

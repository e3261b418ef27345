// Stand-in for the Unity engine's AnimatorStateInfo (UnityEngine): the state an Animator layer is in; the game
// only passes it along and reads nothing from it, so it holds nothing.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}

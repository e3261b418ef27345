// Stand-in for the Unity engine's Canvas (UnityEngine): the root of a UI tree; holds whether it sorts on its own.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting;
    }
}

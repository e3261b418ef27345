// Stand-in for the Unity engine's KeyCode (UnityEngine): the keys the game reads, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        A = 97,
        UpArrow = 273
    }
}

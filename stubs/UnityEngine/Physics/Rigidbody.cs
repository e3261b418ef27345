// Stand-in for the Unity engine's Rigidbody (UnityEngine): not simulated; it marks its object's colliders as moving
// ones for trigger events (see Physics).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
}

// Stand-in for the Unity engine's SphereCollider (UnityEngine): taken as the box of side 2 * radius around the object.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 LocalSize
        {
            get { return Vector3.one * (2f * radius); }
        }
    }
}

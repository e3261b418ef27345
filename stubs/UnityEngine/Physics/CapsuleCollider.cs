// Stand-in for the Unity engine's CapsuleCollider (UnityEngine): upright, taken as the box 2 * radius wide and
// height tall around the object.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;

        internal override Vector3 LocalSize
        {
            get { return new Vector3(2f * radius, Mathf.Max(height, 2f * radius), 2f * radius); }
        }
    }
}

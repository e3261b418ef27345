// Stand-in for the Unity engine's Collider (UnityEngine): base of the plain colliders, each an axis-aligned box
// (rotation ignored) centred at position + center scaled by the object's scale. Every collider made registers itself
// for Physics; prefab assets and inactive objects take no part.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal static readonly List<Collider> all = new List<Collider>();
        public bool isTrigger;

        public Collider()
        {
            all.Add(this);
        }

        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 size = Vector3.Scale(LocalSize, scale);
                return new Bounds(transform.position + Vector3.Scale(LocalCenter, scale), new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)));
            }
        }

        internal virtual Vector3 LocalCenter
        {
            get { return Vector3.zero; }
        }

        internal virtual Vector3 LocalSize
        {
            get { return Vector3.zero; }
        }

        internal bool Live
        {
            get { return !m_Destroyed && !m_GameObject.m_IsAsset && m_GameObject.activeInHierarchy; }
        }

        // The nearest object (self or a parent) carrying a CharacterController or Rigidbody: what moves this collider.
        internal Transform Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (t.GetComponent<CharacterController>() != null || t.GetComponent<Rigidbody>() != null)
                    {
                        return t;
                    }
                }
                return null;
            }
        }
    }
}

// Stand-in for the Unity engine's CharacterController (UnityEngine): a collider taken as the box 2 * radius wide and
// height tall around the object. Move slides the object axis by axis (y, then x, then z), stopping at the faces of
// solid colliders (active, not triggers, not its own or its children's); resting on or landing on a top makes it
// grounded. No rotation, friction, slopes or steps.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        const float Skin = 0.001f;
        static readonly int[] Axes = { 1, 0, 2 };
        public float radius = 0.5f;
        public float height = 2f;
        bool grounded;
        Vector3 lastVelocity;

        public bool isGrounded
        {
            get { return grounded; }
        }

        // The displacement of the last Move over that step's Time.deltaTime.
        public Vector3 velocity
        {
            get { return lastVelocity; }
        }

        internal override Vector3 LocalSize
        {
            get { return new Vector3(2f * radius, Mathf.Max(height, 2f * radius), 2f * radius); }
        }

        public void Move(Vector3 motion)
        {
            Bounds box = bounds;
            Vector3 moved = Vector3.zero;
            grounded = false;
            System.Collections.Generic.List<Bounds> solids = Physics.Solids(transform);
            foreach (int k in Axes)
            {
                float d = motion[k];
                foreach (Bounds s in solids)
                {
                    if (!Across(box, s, k))
                    {
                        continue;
                    }
                    if (d <= 0f && box.min[k] >= s.max[k] - Skin && box.min[k] + d <= s.max[k] + (k == 1 ? Skin : 0f))
                    {
                        d = Mathf.Max(d, s.max[k] - box.min[k]);
                        grounded |= k == 1;
                    }
                    else if (d > 0f && box.max[k] <= s.min[k] + Skin && box.max[k] + d > s.min[k])
                    {
                        d = Mathf.Min(d, Mathf.Max(0f, s.min[k] - box.max[k]));
                    }
                }
                Vector3 c = box.center;
                c[k] += d;
                box.center = c;
                moved[k] = d;
            }
            transform.position += moved;
            lastVelocity = Time.deltaTime > 0f ? moved / Time.deltaTime : Vector3.zero;
        }

        // Whether the boxes overlap on both axes other than k.
        static bool Across(Bounds a, Bounds b, int k)
        {
            for (int j = 0; j < 3; j++)
            {
                if (j != k && (a.min[j] >= b.max[j] - Skin || a.max[j] <= b.min[j] + Skin))
                {
                    return false;
                }
            }
            return true;
        }
    }
}

// Stand-in for the Unity engine's Physics (UnityEngine): plain box overlaps. After each fixed step the frame loop
// calls AfterFixedStep, which sends OnTriggerEnter/OnTriggerExit(Collider other) to both colliders' objects when a
// trigger starts or stops overlapping another collider and one of them is moved by a CharacterController or
// Rigidbody (on its object or a parent). A pair that ends because a side was deactivated or destroyed ends silently.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> hits = new List<Collider>();
            foreach (Collider c in LiveColliders())
            {
                Bounds b = c.bounds;
                Vector3 nearest = Vector3.Max(b.min, Vector3.Min(b.max, position));
                if ((nearest - position).sqrMagnitude <= radius * radius)
                {
                    hits.Add(c);
                }
            }
            return hits.ToArray();
        }

        public static void AfterFixedStep()
        {
            List<Collider> live = LiveColliders();
            Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
            List<Collider[]> entered = new List<Collider[]>();
            Transform[] bodies = new Transform[live.Count];
            Bounds[] boxes = new Bounds[live.Count];
            for (int i = 0; i < live.Count; i++)
            {
                bodies[i] = live[i].Body;
                boxes[i] = live[i].bounds;
            }
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = 0; j < live.Count && bodies[i] != null; j++)
                {
                    Collider a = live[Mathf.Min(i, j)], b = live[Mathf.Max(i, j)];
                    if ((bodies[j] != null && j <= i) || (!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject
                        || ReferenceEquals(bodies[i], bodies[j]) || !boxes[i].Intersects(boxes[j]))
                    {
                        continue;
                    }
                    long key = Key(a, b);
                    now[key] = new Collider[] { a, b };
                    if (!touching.ContainsKey(key))
                    {
                        entered.Add(now[key]);
                    }
                }
            }
            List<Collider[]> exited = new List<Collider[]>();
            foreach (KeyValuePair<long, Collider[]> pair in touching)
            {
                if (!now.ContainsKey(pair.Key))
                {
                    exited.Add(pair.Value);
                }
            }
            touching = now;
            foreach (Collider[] pair in exited)
            {
                Send(pair, "OnTriggerExit");
            }
            foreach (Collider[] pair in entered)
            {
                if (!Send(pair, "OnTriggerEnter"))
                {
                    touching.Remove(Key(pair[0], pair[1]));
                }
            }
        }

        // Bounds of the solid colliders a CharacterController under mover runs into.
        internal static List<Bounds> Solids(Transform mover)
        {
            List<Bounds> solids = new List<Bounds>();
            foreach (Collider c in LiveColliders())
            {
                if (!c.isTrigger && !c.transform.IsChildOf(mover))
                {
                    solids.Add(c.bounds);
                }
            }
            return solids;
        }

        static List<Collider> LiveColliders()
        {
            Collider.all.RemoveAll(c => c.m_Destroyed);
            return Collider.all.FindAll(c => c.m_GameObject != null && c.Live);
        }

        static long Key(Collider a, Collider b)
        {
            return ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID();
        }

        // Both sides must still take part when their turn comes (an earlier callback may have removed one).
        static bool Send(Collider[] pair, string message)
        {
            if (!pair[0].Live || !pair[1].Live)
            {
                return false;
            }
            Engine.SendCallback(pair[0].gameObject, message, pair[1]);
            Engine.SendCallback(pair[1].gameObject, message, pair[0]);
            return true;
        }
    }
}

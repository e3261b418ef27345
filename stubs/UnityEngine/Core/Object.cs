// Stand-in for the Unity engine's Object (UnityEngine): base of every engine object. A destroyed object
// compares equal to null; Instantiate clones through Cloner, Destroy goes through the Engine loop.
using System;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextId;

        private readonly int m_InstanceID = ++s_NextId;
        private string m_Name = "";
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int GetInstanceID()
        {
            return m_InstanceID;
        }

        internal static bool IsAlive(Object o)
        {
            return (object)o != null && !o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if ((object)b == null)
            {
                return !IsAlive(a);
            }
            if ((object)a == null)
            {
                return !IsAlive(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return IsAlive(o);
        }

        public override bool Equals(object other)
        {
            return other is Object ? this == (Object)other : other == null && !IsAlive(this);
        }

        public override int GetHashCode()
        {
            return m_InstanceID;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Engine.RequestDestroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.RequestDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (IsAlive(go))
            {
                go.transform.root.gameObject.m_DontDestroyOnLoad = true;
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.WorldObjects())
            {
                if (go.activeInHierarchy)
                {
                    Object found = type == typeof(GameObject) ? go : (Object)go.GetComponent(type);
                    if (IsAlive(found))
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }
}

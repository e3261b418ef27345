// Stand-in for the Unity engine's object cloning behind Object.Instantiate (UnityEngine): copies a GameObject
// hierarchy with every component's fields. References to objects inside the copied hierarchy point at their
// copies; other engine objects are shared; values, strings, arrays and lists are copied; [Serializable]
// classes of the game are copied deeply; delegates and other references keep the copy's own initial value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly object Keep = new object();

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            // Unity can also instantiate other Objects, such as a ScriptableObject or a material.
            // Here, anything other than a GameObject or a component throws instead.
            if (source == null)
            {
                throw new NotSupportedException("Only GameObjects and components can be instantiated here: " + original.GetType().Name);
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            Engine.s_Suspend++;
            try
            {
                root = CloneTree(source, map);
                foreach (KeyValuePair<object, object> pair in map)
                {
                    if (pair.Key is Behaviour)
                    {
                        ((Behaviour)pair.Value).m_Enabled = ((Behaviour)pair.Key).m_Enabled;
                    }
                    if (pair.Key is Component)
                    {
                        CopyFields(pair.Key, pair.Value, map, 0);
                    }
                }
                root.name = source.name + "(Clone)";
                // A root clone: at the original's world place, or the one given.
                Transform t = root.m_Transform;
                t.m_LocalPosition = position ?? source.m_Transform.position;
                t.m_LocalRotation = rotation ?? source.m_Transform.rotation;
            }
            finally
            {
                Engine.s_Suspend--;
            }
            Engine.Activate(root);
            return (Object)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.m_ActiveSelf = source.m_ActiveSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            if (source.m_Transform is RectTransform)
            {
                copy.AddComponent(typeof(RectTransform));
            }
            Transform st = source.m_Transform;
            Transform ct = copy.m_Transform;
            ct.m_LocalPosition = st.m_LocalPosition;
            ct.m_LocalRotation = st.m_LocalRotation;
            ct.m_LocalScale = st.m_LocalScale;
            map[source] = copy;
            map[st] = ct;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.m_GameObject = copy;
                copy.m_Components.Add(cc);
                Engine.ComponentAdded(cc);
                map[c] = cc;
            }
            foreach (Transform child in st.m_Children)
            {
                Transform childCopy = CloneTree(child.m_GameObject, map).m_Transform;
                childCopy.m_Parent = ct;
                ct.m_Children.Add(childCopy);
            }
            return copy;
        }

        private static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
        }

        private static void CopyFields(object source, object copy, Dictionary<object, object> map, int depth)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object) && !IsEngineBase(t); t = t.BaseType)
            {
                // Every instance field is copied, private ones included, unless it is readonly or
                // [NonSerialized]. Unity copies only serialized fields (public ones, or those
                // marked [SerializeField]), so there a plain private field of the clone keeps its
                // initial value, while here it takes the original's value.
                foreach (FieldInfo f in t.GetFields(AnyInstance))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    object value = CopyValue(f.GetValue(source), map, depth);
                    if (value != Keep)
                    {
                        f.SetValue(copy, value);
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            // A struct comes back as the same boxed value, so any list, array or class inside it
            // stays shared with the original. Unity instead copies the contents of a
            // [Serializable] struct.
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Object)
            {
                object mapped;
                return map.TryGetValue(value, out mapped) ? mapped : value;
            }
            Type type = value.GetType();
            if (value is Array)
            {
                Array source = (Array)value;
                Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    object element = CopyValue(source.GetValue(i), map, depth + 1);
                    copy.SetValue(element == Keep ? null : element, i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    object element = CopyValue(item, map, depth + 1);
                    if (element != Keep)
                    {
                        copy.Add(element);
                    }
                }
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && !(value is Delegate) && depth < 8)
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            return Keep;
        }
    }
}

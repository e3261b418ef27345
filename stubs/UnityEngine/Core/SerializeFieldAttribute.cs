// Stand-in for the Unity engine's SerializeField attribute (UnityEngine): makes a private field settable by layouts (the layout reader honours it).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeFieldAttribute : Attribute
    {
    }
}

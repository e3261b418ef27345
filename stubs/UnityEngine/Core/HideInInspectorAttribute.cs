// Stand-in for the Unity engine's HideInInspector attribute (UnityEngine): marks a field hidden in the editor; nothing reads it here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspectorAttribute : Attribute
    {
    }
}

// Stand-in for the Unity engine's ExecuteInEditMode attribute (UnityEngine): marks a script that ran in the editor; nothing reads it here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditModeAttribute : Attribute
    {
    }
}

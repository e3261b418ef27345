// Stand-in for the Unity engine's Animator (UnityEngine): holds its parameters and the state last played (one
// layer). No controller or clip exists here, so the state changes only through Play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private const string BaseLayer = "Base Layer.";
        public float speed = 1f;
        private readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
        [NonSerialized]
        private AnimatorStateInfo m_State;

        // A stable hash of the name (32-bit FNV-1a), the same in every run.
        public static int StringToHash(string name)
        {
            uint hash = 2166136261;
            foreach (char c in name)
            {
                hash = (hash ^ c) * 16777619;
            }
            return (int)hash;
        }

        public void SetBool(string name, bool value)
        {
            m_Bools[StringToHash(name)] = value;
        }

        // With no transition here to use it up, a trigger stays set.
        public void SetTrigger(string name)
        {
            m_Bools[StringToHash(name)] = true;
        }

        // "Layer.state" names a full path; a bare state name is taken on the base layer.
        public void Play(string stateName)
        {
            string fullPath = stateName.Contains(".") ? stateName : BaseLayer + stateName;
            string shortName = fullPath.Substring(fullPath.LastIndexOf('.') + 1);
            m_State = new AnimatorStateInfo(StringToHash(fullPath), StringToHash(shortName));
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return layerIndex == 0 ? m_State : new AnimatorStateInfo();
        }
    }
}

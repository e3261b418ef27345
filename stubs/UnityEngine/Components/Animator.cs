// Stand-in for the Unity engine's Animator (UnityEngine): holds its speed and parameters. No controller or clip
// exists here, so Play changes nothing the game reads back (the game keeps its own state, AnimatorManager.curState).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
        private readonly Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();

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

        public void Play(string stateName)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }
    }
}

// Stand-in for the Unity engine's AnimatorStateInfo (UnityEngine): which state an Animator layer is in.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly int m_FullPathHash;
        private readonly int m_ShortNameHash;

        internal AnimatorStateInfo(int fullPathHash, int shortNameHash)
        {
            m_FullPathHash = fullPathHash;
            m_ShortNameHash = shortNameHash;
        }

        public int fullPathHash
        {
            get { return m_FullPathHash; }
        }

        public int shortNameHash
        {
            get { return m_ShortNameHash; }
        }
    }
}

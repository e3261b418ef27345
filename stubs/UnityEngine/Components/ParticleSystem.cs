// Stand-in for the Unity engine's ParticleSystem (UnityEngine): holds its timing (Unity's defaults) and whether
// it plays; no particle is made.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float duration = 5f;
        public float startDelay;
        public float startLifetime = 5f;
        [NonSerialized]
        private bool m_Playing;

        public bool isPlaying
        {
            get { return m_Playing && gameObject.activeInHierarchy; }
        }

        public void Play(bool withChildren = true)
        {
            SetPlaying(withChildren, true);
        }

        public void Stop()
        {
            SetPlaying(true, false);
        }

        private void SetPlaying(bool withChildren, bool playing)
        {
            foreach (ParticleSystem ps in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
            {
                ps.m_Playing = playing;
            }
        }
    }
}

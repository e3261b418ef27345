// Stand-in for the Unity engine's AudioSource (UnityEngine): holds its clip and settings and whether it plays.
// Nothing is heard: a clip played stays playing until stopped.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        [NonSerialized]
        private bool m_Playing;

        public bool isPlaying
        {
            get { return m_Playing && isActiveAndEnabled; }
        }

        public void Play()
        {
            m_Playing = clip != null && isActiveAndEnabled;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }
}

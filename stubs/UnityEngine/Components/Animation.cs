// Stand-in for the Unity engine's legacy Animation (UnityEngine): states by name, made when first named, and
// the state now playing. No clip exists here, so clips take no time: a queued state starts at once.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        private AnimationState m_Playing;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!m_States.TryGetValue(name, out state))
                {
                    state = new AnimationState(name);
                    m_States.Add(name, state);
                }
                return state;
            }
        }

        // Replays the state played last; false when none was ever played.
        public bool Play()
        {
            return m_Playing != null && Play(m_Playing.name);
        }

        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            PlayQueued(animation, QueueMode.PlayNow);
            return true;
        }

        // Every clip ends at once, so a queued state starts now, from 0, as does any state played.
        public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers)
        {
            m_Playing = this[animation];
            m_Playing.time = 0f;
            return m_Playing;
        }
    }
}

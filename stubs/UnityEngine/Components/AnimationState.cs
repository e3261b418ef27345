// Stand-in for the Unity engine's AnimationState (UnityEngine): one named state of an Animation and its time.
namespace UnityEngine
{
    public class AnimationState
    {
        public readonly string name;
        public float time;

        internal AnimationState(string name)
        {
            this.name = name;
        }
    }
}

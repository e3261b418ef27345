// Stand-in for the Unity engine's AsyncOperation (UnityEngine): a background job (a level load, an unload of
// assets); a coroutine yielding it waits until it is done.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;

        public bool isDone
        {
            get { return m_IsDone; }
        }

        public float progress
        {
            get { return m_IsDone ? 1f : 0f; }
        }
    }
}

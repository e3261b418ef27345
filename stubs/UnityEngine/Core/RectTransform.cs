// Stand-in for the Unity engine's RectTransform (UnityEngine): a Transform with a size for UI objects
// (centred pivot, fixed anchors: the rect is the size delta around the pivot).
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }

        public Rect rect
        {
            get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); }
        }
    }
}

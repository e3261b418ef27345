// Stand-in for the Unity engine's Mesh (UnityEngine): no vertices are kept, only the bounds a model would have.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Bounds bounds;

        public void Clear(bool keepVertexLayout)
        {
            bounds = new Bounds();
        }
    }
}

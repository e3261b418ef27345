// Stand-in for the Unity engine's MeshFilter (UnityEngine): holds an object's mesh; as in Unity, reading mesh
// when none is set gives a new empty one.
namespace UnityEngine
{
    public sealed class MeshFilter : Component
    {
        private Mesh m_Mesh;

        public Mesh mesh
        {
            get { return m_Mesh != null ? m_Mesh : (m_Mesh = new Mesh()); }
            set { m_Mesh = value; }
        }
    }
}

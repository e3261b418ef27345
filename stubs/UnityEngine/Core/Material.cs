// Stand-in for the Unity engine's Material (UnityEngine): a material asset; here a blank placeholder named after its path.
namespace UnityEngine
{
    public sealed class Material : Object
    {
        internal Material()
        {
        }
    }
}

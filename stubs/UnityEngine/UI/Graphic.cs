// Stand-in for the Unity engine's Graphic (UnityEngine.UI): base of the UI elements that would draw; it holds
// a colour and builds an empty mesh, since nothing is drawn here.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        protected virtual void OnPopulateMesh(Mesh m)
        {
            m.Clear(false);
        }
    }
}

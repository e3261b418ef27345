// Stand-in for the Unity engine's Graphic (UnityEngine.UI): base of the UI elements that would draw; it holds
// a colour. Nothing is drawn here, so OnPopulateMesh is never called: it is there for EmptyGraphic to override.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        protected virtual void OnPopulateMesh(Mesh m)
        {
        }
    }
}

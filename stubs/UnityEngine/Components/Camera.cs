// Stand-in for the Unity engine's Camera (UnityEngine): holds its settings and projects world points to the
// screen (perspective, 60 degrees high, as a Unity camera left at its defaults). Nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private const float HalfFieldOfView = 30f;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public RenderTexture targetTexture;

        // As in Unity, the first enabled camera tagged MainCamera on an active object, else null.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.WorldObjects())
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.isActiveAndEnabled && go.CompareTag("MainCamera"))
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        // x, y in pixels from the bottom left of the target (texture or screen); z is the depth in front.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float width = targetTexture != null ? targetTexture.width : Screen.width;
            float height = targetTexture != null ? targetTexture.height : Screen.height;
            float scale = height / 2f / Mathf.Tan(HalfFieldOfView * Mathf.Deg2Rad) / local.z;
            return new Vector3(width / 2f + local.x * scale, height / 2f + local.y * scale, local.z);
        }
    }
}

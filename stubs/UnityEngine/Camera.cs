// Stand-in for the Unity engine (not the real engine): Camera with perspective projection maths.
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                return EngineLoop.Objects.Where(o => o.CompareTag("MainCamera") && o.activeInHierarchy)
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>Enabled cameras on active objects.</summary>
        public static Camera[] allCameras
        {
            get { return EngineLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Camera>()).Where(c => c.enabled).ToArray(); }
        }

        float HalfHeight { get { return Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2f) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2f); } }

        /// <summary>Pixels from the bottom-left; z is the distance along the camera's forward.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 v = Quaternion.Inverse(t.rotation) * (position - t.position);
            float h = HalfHeight * v.z, w = h * aspect;
            return new Vector3((v.x / w * 0.5f + 0.5f) * pixelWidth, (v.y / h * 0.5f + 0.5f) * pixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            float h = HalfHeight * position.z, w = h * aspect;
            var v = new Vector3((position.x / pixelWidth - 0.5f) * 2f * w, (position.y / pixelHeight - 0.5f) * 2f * h, position.z);
            return t.position + t.rotation * v;
        }

        /// <summary>A ray from the near plane through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(p, p - transform.position);
        }

        /// <summary>Rendering is not rebuilt.</summary>
        public void Render() { }
    }
}

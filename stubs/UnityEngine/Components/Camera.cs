// Stand-in for Unity's Camera, written for this project: a perspective camera whose projection maths is real, using
// the Screen size. Nothing is rendered.
using System.Linq;

namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        /// <summary>Distance of the near clip plane; rays from the screen start on it.</summary>
        const float NearClipPlane = 0.3f;

        /// <summary>The vertical field of view in degrees.</summary>
        [field: SerializeField] public float fieldOfView { get; set; } = 60f;

        /// <summary>The first enabled camera tagged "MainCamera"; failing that, the first enabled camera.</summary>
        public static Camera main
        {
            get
            {
                var cameras = FindObjectsOfType<Camera>();
                return cameras.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cameras.FirstOrDefault();
            }
        }

        float Aspect => Screen.height == 0 ? 1f : (float) Screen.width / Screen.height;

        float TanHalfFov => Mathf.Tan(Mathf.Clamp(fieldOfView, 1e-5f, 179f) * 0.5f * Mathf.Deg2Rad);

        /// <summary>A ray from the near plane through the screen point (pixels, origin bottom-left).</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            var nx = Screen.width == 0 ? 0f : pos.x / Screen.width * 2f - 1f;
            var ny = Screen.height == 0 ? 0f : pos.y / Screen.height * 2f - 1f;
            var local = new Vector3(nx * TanHalfFov * Aspect, ny * TanHalfFov, 1f);
            var rotation = transform.rotation;
            var origin = transform.position + rotation * (local * NearClipPlane);
            return new Ray(origin, rotation * local);
        }

        /// <summary>The screen point (pixels, origin bottom-left) of a world point; z is its depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            if (Mathf.Approximately(local.z, 0f)) return new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
            var nx = local.x / (local.z * TanHalfFov * Aspect);
            var ny = local.y / (local.z * TanHalfFov);
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
        }
    }
}

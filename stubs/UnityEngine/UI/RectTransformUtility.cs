// Stand-in for Unity's UnityEngine.RectTransformUtility, written for this project.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>The screen point of a world position as the camera sees it (screen space overlay canvases).</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) =>
            cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2) cam.WorldToScreenPoint(worldPoint);
    }
}

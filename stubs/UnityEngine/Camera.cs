// Stand-in for Unity's Camera: orthographic; screen = (world - position) * pixelHeight / (2 * orthographicSize) + screen centre.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first camera on an active scene object, in hierarchy order.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.SceneObjects())
                {
                    var camera = go.activeInHierarchy ? go.GetComponent<Camera>() : null;
                    if (camera != null && camera.enabled) return camera;
                }
                return null;
            }
        }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        /// <summary>z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.position, s = (position - p) * PixelsPerUnit;
            return new Vector3(s.x + pixelWidth / 2f, s.y + pixelHeight / 2f, position.z - p.z);
        }

        /// <summary>The world point at x, y; its z is the camera's z plus position.z.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3((position.x - pixelWidth / 2f) / PixelsPerUnit + p.x, (position.y - pixelHeight / 2f) / PixelsPerUnit + p.y, p.z + position.z);
        }

        float PixelsPerUnit { get { return pixelHeight / (2 * orthographicSize); } }

        /// <summary>Screen point of a world point through camera, or the world x, y when there is no camera.</summary>
        internal static Vector2 ToScreen(Camera camera, Vector3 world)
        {
            return camera is null ? (Vector2)world : (Vector2)camera.WorldToScreenPoint(world);
        }
    }
}

// Stand-in for Unity's UnityEngine.Camera (plain: orthographic screen/world mapping over the 1080x1920 screen,
// centred on the camera's position; no rendering).
using System.Linq;

namespace UnityEngine
{
    /// <summary>A camera; main is the enabled one on a live active object tagged "MainCamera".</summary>
    public sealed class Camera : Behaviour
    {
        public bool orthographic;

        /// <summary>Half the visible height in world units.</summary>
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                return GameObject.mSceneObjects
                    .Where(go => !go.mDestroyed && go.tag == "MainCamera" && go.activeInHierarchy)
                    .Select(go => go.GetComponent<Camera>())
                    .FirstOrDefault(camera => !(camera is null) && camera.enabled);
            }
        }

        private float HalfWidth => orthographicSize * Screen.width / Screen.height;

        /// <summary>Screen pixels to world; z is the camera's z plus the given distance.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(
                centre.x + (position.x / Screen.width - 0.5f) * 2f * HalfWidth,
                centre.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize,
                centre.z + position.z);
        }

        /// <summary>World to viewport (0..1 across the view); z is the distance from the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(
                (position.x - centre.x) / (2f * HalfWidth) + 0.5f,
                (position.y - centre.y) / (2f * orthographicSize) + 0.5f,
                position.z - centre.z);
        }
    }
}

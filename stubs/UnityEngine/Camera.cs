// Stand-in for Unity's Camera: always orthographic, looking along z at the screen's aspect.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        float halfWidth
        {
            get { return orthographicSize * Screen.width / Screen.height; }
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        /// <summary>
        /// Camera rotation is ignored here, unlike Unity.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 center = transform.position;
            return new Vector3(center.x + (position.x * 2 - 1) * halfWidth, center.y + (position.y * 2 - 1) * orthographicSize, center.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 center = transform.position;
            return new Vector3(((position.x - center.x) / (2 * halfWidth) + 0.5f) * Screen.width,
                               ((position.y - center.y) / (2 * orthographicSize) + 0.5f) * Screen.height,
                               position.z - center.z);
        }
    }
}

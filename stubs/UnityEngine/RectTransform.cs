// Stand-in for Unity's RectTransform: a UI rectangle in screen pixels, placed by an anchor point
// in its parent's rectangle (or the screen) and an offset from it. Stretching anchors are not kept.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// The rectangle in screen pixels: the anchor point between anchorMin and anchorMax in the
        /// parent's rectangle, moved by anchoredPosition, is its center.
        /// </summary>
        internal Bounds ScreenBounds()
        {
            var parentRect = parent as RectTransform;
            Bounds outer = parentRect != null ? parentRect.ScreenBounds()
                                              : new Bounds(new Vector3(Screen.width / 2f, Screen.height / 2f), new Vector3(Screen.width, Screen.height));
            Vector3 anchor = new Vector3((anchorMin.x + anchorMax.x) / 2, (anchorMin.y + anchorMax.y) / 2);
            Vector3 center = outer.min + Vector3.Scale(outer.size, anchor) + (Vector3)anchoredPosition;
            return new Bounds(center, Vector3.Scale(sizeDelta, lossyScale));
        }

        internal bool Contains(Vector2 point)
        {
            Bounds bounds = ScreenBounds();
            return point.x >= bounds.min.x && point.x <= bounds.max.x && point.y >= bounds.min.y && point.y <= bounds.max.y;
        }
    }
}

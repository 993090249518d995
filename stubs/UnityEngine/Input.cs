// Stand-in for Unity's Input: the touches and mouse button 0 that the host sets for one frame.
// A phone has no keyboard, so no key is ever down.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Touches, which always have phase Began, and the state of mouse button 0 last until EndFrame
    /// clears them; unlike Unity, GetKey and GetKeyDown always return false.
    /// </summary>
    public static class Input
    {
        static readonly List<Touch> touchList = new List<Touch>();
        static bool isMouseDown, isMouseUp;

        public static Vector3 mousePosition { get; private set; }

        public static int touchCount
        {
            get { return touchList.Count; }
        }

        public static Touch[] touches
        {
            get { return touchList.ToArray(); }
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && isMouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && isMouseUp;
        }

        public static bool GetKey(KeyCode key)
        {
            return false;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        internal static void AddTouch(Vector2 position)
        {
            touchList.Add(new Touch { position = position, phase = TouchPhase.Began });
        }

        internal static void SetMouse(Vector2 position, bool isDown, bool isUp)
        {
            mousePosition = position;
            isMouseDown = isDown;
            isMouseUp = isUp;
        }

        internal static void EndFrame()
        {
            touchList.Clear();
            isMouseDown = false;
            isMouseUp = false;
        }
    }
}

// Stand-in for Unity's Input: the touches, mouse button 0 and keys that the host sets for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly List<Touch> touchList = new List<Touch>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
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
            return keysDown.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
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

        internal static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        internal static void EndFrame()
        {
            touchList.Clear();
            keysDown.Clear();
            isMouseDown = false;
            isMouseUp = false;
        }
    }
}

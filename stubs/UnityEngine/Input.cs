// Stand-in for the Unity engine's input (not the engine itself): touches and the mouse, set by the
// host for one frame. Screen points have their origin at the bottom left, as the engine's.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
    }

    public static class Input
    {
        private static Touch[] touches = new Touch[0];
        private static bool clicked;
        private static Vector3 mouse;

        public static int touchCount { get { return touches.Length; } }
        public static Vector3 mousePosition { get { return mouse; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && clicked;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && clicked;
        }

        /// <summary>Sets the touches and a click (down and up) for the next frame.</summary>
        public static void Set(Touch[] fingers, bool click, Vector3 mousePoint)
        {
            touches = fingers;
            clicked = click;
            if (click) mouse = mousePoint;
        }

        internal static void EndFrame()
        {
            touches = new Touch[0];
            clicked = false;
        }
    }
}

// Part of the Unity engine stand-in: Input (simulated mouse and one touch, driven by Host), Touch, TouchPhase.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public Vector2 deltaPosition { get; internal set; }
        public float deltaTime { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        // Set by Host before a frame; down/up/key/touches last one frame (cleared in EndFrame).
        internal static Vector2 mouseTL;          // screen pixels, origin top left
        internal static bool held, down, up;
        internal static Event key;
        internal static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition => new Vector3(mouseTL.x, Screen.height - mouseTL.y, 0f);
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static int touchCount => touchList.Length;
        public static Touch[] touches => (Touch[])touchList.Clone();

        /// <summary>Host: one touch at a top-left screen point, with its movement since the last frame.</summary>
        internal static void SetTouch(TouchPhase phase, Vector2 topLeft, Vector2 deltaTopLeft)
        {
            touchList = new[] { new Touch
            {
                position = new Vector2(topLeft.x, Screen.height - topLeft.y),
                deltaPosition = new Vector2(deltaTopLeft.x, 0f - deltaTopLeft.y),
                deltaTime = 1f / 30f, phase = phase,
            } };
        }

        internal static void BeginFrame() { }

        internal static void EndFrame()
        {
            down = up = false;
            key = null;
            touchList = new Touch[0];
        }

        internal static void Reset()
        {
            mouseTL = new Vector2(0f, 0f);
            held = down = up = false;
            key = null;
            touchList = new Touch[0];
        }
    }
}

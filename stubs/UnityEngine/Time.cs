// Part of the Unity engine stand-in: UnityEngine.Time (30 frames per second, scaled game time).
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameTime = 1f / 30f;
        internal static double t, real;
        internal static float dt;
        static float scale = 1f;

        /// <summary>1/30 s times timeScale (fixedDeltaTime while FixedUpdate runs).</summary>
        public static float deltaTime => dt;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time => (float)t;
        public static float timeSinceLevelLoad => (float)t;
        public static float realtimeSinceStartup => (float)real;
        public static float timeScale { get => scale; set => scale = value < 0f ? 0f : value; }
        public static int frameCount => Engine.frameCount;

        internal static void Reset() { t = 0; real = 0; dt = 0f; scale = 1f; fixedDeltaTime = 0.02f; }
    }
}

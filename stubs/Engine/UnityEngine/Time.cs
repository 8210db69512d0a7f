// Stand-in for UnityEngine's Time (engine not rebuilt): simulated time advanced by Player.Step.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// Unity has no such reset. This one zeroes every clock and sets timeScale back to 1.
        /// </summary>
        internal static void Reset()
        {
            time = 0f; deltaTime = 0f; unscaledTime = 0f; unscaledDeltaTime = 0f;
            realtimeSinceStartup = 0f; frameCount = 0; timeScale = 1f;
        }
    }
}

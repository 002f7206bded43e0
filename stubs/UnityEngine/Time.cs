// Stand-in for Unity: UnityEngine.Time, frame timing advanced by Host.Step.
namespace UnityEngine
{
    /// <summary>Frame times: deltaTime is scaled by timeScale, unscaledDeltaTime is not.</summary>
    public static class Time
    {
        private static float _delta;
        public static float timeScale { get; set; } = 1f;
        /// <summary>Scaled length of this frame (of the physics step inside FixedUpdate).</summary>
        public static float deltaTime { get { return Runtime.inFixed ? fixedDeltaTime : _delta; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            _delta = seconds * timeScale;
            time += _delta;
            realtimeSinceStartup += seconds;
        }
        internal static void Reset() { _delta = unscaledDeltaTime = time = realtimeSinceStartup = 0f; timeScale = 1f; }
    }
}

// Stand-in for Unity: UnityEngine.Random, the engine's random numbers.
namespace UnityEngine
{
    /// <summary>Random numbers: int Range excludes max, float Range includes it.</summary>
    public static class Random
    {
        private static readonly System.Random _rng = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) { return maxExclusive > minInclusive ? _rng.Next(minInclusive, maxExclusive) : minInclusive; }
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (maxInclusive - minInclusive) * value; }
        /// <summary>A float in [0, 1], both ends included.</summary>
        public static float value { get { return (float)(_rng.Next(0, 16777217) / 16777216.0); } }
    }
}

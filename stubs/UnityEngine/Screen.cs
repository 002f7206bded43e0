// Stand-in for Unity: UnityEngine.Screen, a fixed landscape screen size.
namespace UnityEngine
{
    /// <summary>The screen: 1280 x 720 pixels.</summary>
    public static class Screen
    {
        public static int width { get { return 1280; } }
    }
}

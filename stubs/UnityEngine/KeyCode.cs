// Stand-in for Unity: UnityEngine.KeyCode, key names with Unity's values.
namespace UnityEngine
{
    /// <summary>Keyboard keys.</summary>
    public enum KeyCode
    {
        Escape = 27, Space = 32, A = 97, D = 100, E = 101, I = 105, J = 106, K = 107, L = 108, O = 111,
        P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, W = 119, X = 120, Y = 121
    }
}

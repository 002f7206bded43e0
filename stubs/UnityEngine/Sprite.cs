// Stand-in for Unity: UnityEngine.Sprite, an image; here always blank art named after its path.
namespace UnityEngine
{
    /// <summary>A blank sprite known by its name.</summary>
    public class Sprite : Object { }
}

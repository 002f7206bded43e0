// Stand-in for Unity: UnityEngine.LayerMask; built-in layer names, and each other name gets a free user layer (8..31) on first use.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Layer names to layer numbers.</summary>
    public struct LayerMask
    {
        private static readonly List<string> _names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

        /// <summary>Number of the named layer (-1 when all 32 are taken).</summary>
        public static int NameToLayer(string layerName)
        {
            if (!_names.Contains(layerName)) { if (_names.Count >= 32) return -1; _names.Add(layerName); }
            return _names.IndexOf(layerName);
        }
    }
}

// Stand-in for Unity: UnityEngine.TextAsset, a text file loaded by Resources.
namespace UnityEngine
{
    /// <summary>Text data read from a file under Host.DataPath.</summary>
    public class TextAsset : Object
    {
        private readonly string _text;
        internal TextAsset(string name, string text) { objName = name; _text = text; }
        /// <summary>The file's text (UTF-8).</summary>
        public string text { get { return _text; } }
    }
}

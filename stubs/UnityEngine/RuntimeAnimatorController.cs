// Stand-in for Unity: UnityEngine.RuntimeAnimatorController; art is missing, so every controller is the blank one.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>A blank controller: its clips come from Host.DataPath/BlankAnimatorController.txt.</summary>
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; private set; }

        /// <summary>A new blank controller; the file has one clip a line: name TAB lengthSeconds.</summary>
        internal static RuntimeAnimatorController Blank(string name)
        {
            var clips = new List<AnimationClip>();
            string file = Path.Combine(Host.DataPath, "BlankAnimatorController.txt");
            foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
            {
                string[] f = line.Trim().Split('\t');
                if (f.Length > 1 && float.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float len))
                    clips.Add(new AnimationClip { name = f[0], length = len });
            }
            return new RuntimeAnimatorController { name = name, animationClips = clips.ToArray() };
        }
    }
}

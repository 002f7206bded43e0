// Stand-in for Unity: UnityEngine.AnimationState, the play state of one clip in an Animation.
namespace UnityEngine
{
    /// <summary>Play state of one clip: time, speed, whether it plays.</summary>
    public class AnimationState
    {
        internal bool first;
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public bool enabled { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float length { get { return clip.length; } }
        internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
    }
}

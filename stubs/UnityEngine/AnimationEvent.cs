// Stand-in for Unity: UnityEngine.AnimationEvent, a named call at a time in a clip.
namespace UnityEngine
{
    /// <summary>When play passes time, functionName is called on the scripts of the animated object.</summary>
    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public string stringParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }
}

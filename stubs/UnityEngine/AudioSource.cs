// Stand-in for Unity: UnityEngine.AudioSource; no sound comes out.
namespace UnityEngine
{
    /// <summary>A sound player that keeps its settings; playing and stopping do nothing.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public void Play() { }
        public void PlayDelayed(float delay) { }
        public void Stop() { }
    }
}

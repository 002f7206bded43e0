// Stand-in for Unity: UnityEngine.AudioSource; no sound comes out, a clip "plays" for one second of unscaled time.
namespace UnityEngine
{
    /// <summary>A sound player that keeps its settings and play state.</summary>
    public class AudioSource : Behaviour, ITicked
    {
        private float _left;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get { return _left > 0f; } }
        public void Play() { PlayDelayed(0f); }
        /// <summary>Starts after delay seconds.</summary>
        public void PlayDelayed(float delay) { if (clip != null) _left = loop ? float.PositiveInfinity : delay + 1f; }
        public void Stop() { _left = 0f; }
        void ITicked.Tick(float scaled, float unscaled) { _left -= unscaled; }
    }
}

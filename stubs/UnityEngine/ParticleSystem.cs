// Stand-in for Unity: UnityEngine.ParticleSystem; nothing is drawn, it plays for one second of game time unless it loops.
namespace UnityEngine
{
    /// <summary>A blank effect with its play state.</summary>
    public class ParticleSystem : Component, ITicked
    {
        private bool _loop;
        private float _left;
        public bool isStopped { get { return _left <= 0f; } }
        public MainModule main { get { return new MainModule(this); } }
        public void Play() { _left = _loop ? float.PositiveInfinity : 1f; }
        public void Stop() { _left = 0f; }
        void ITicked.Tick(float scaled, float unscaled) { _left -= scaled; }

        /// <summary>Main settings; writes go straight to the system, as in Unity.</summary>
        public struct MainModule
        {
            private readonly ParticleSystem _ps;
            internal MainModule(ParticleSystem ps) { _ps = ps; }
            public bool loop { get { return _ps._loop; } set { _ps._loop = value; } }
        }
    }
}

// Stand-in for Unity: UnityEngine.Animation (legacy), plays blank clips in game time and fires their events.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Legacy animation: any clip name played exists as a blank clip of one second.</summary>
    public class Animation : Behaviour, IEnumerable, ITicked
    {
        private Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

        /// <summary>State of the named clip (a blank clip is made when missing).</summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!_states.TryGetValue(name, out AnimationState s))
                    _states[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name } };
                return s;
            }
        }
        public AnimationClip GetClip(string name) { return this[name].clip; }
        public void AddClip(AnimationClip clip, string newName) { this[newName].clip = clip; }
        public void RemoveClip(string clipName) { _states.Remove(clipName); }
        /// <summary>The states of the clips it holds.</summary>
        public IEnumerator GetEnumerator() { return new List<AnimationState>(_states.Values).GetEnumerator(); }

        public bool isPlaying { get { foreach (AnimationState s in _states.Values) if (s.enabled) return true; return false; } }
        /// <summary>Plays the clip from its current time (0 unless set), stopping and rewinding the others.</summary>
        public bool Play(string animation)
        {
            AnimationState st = this[animation];
            foreach (AnimationState s in _states.Values) if (s != st && s.enabled) { s.enabled = false; s.time = 0f; }
            st.first |= !st.enabled;
            st.enabled = true;
            return true;
        }
        /// <summary>Stops and rewinds every clip.</summary>
        public void Stop() { foreach (AnimationState s in _states.Values) { s.enabled = false; s.time = 0f; } }
        /// <summary>Stops and rewinds the named clip.</summary>
        public void Stop(string name) { AnimationState s = this[name]; s.enabled = false; s.time = 0f; }

        internal override void OnCloned()
        {
            var old = _states;
            _states = new Dictionary<string, AnimationState>();
            foreach (var kv in old) _states[kv.Key] = kv.Value.Copy();
        }

        /// <summary>Advances the playing clips in game time, firing events; a clip that reaches its end (or start, played backwards) stops and rewinds.</summary>
        void ITicked.Tick(float scaled, float unscaled)
        {
            foreach (AnimationState s in new List<AnimationState>(_states.Values))
            {
                if (!s.enabled || !this) continue;
                float from = s.time, to = from + scaled * s.speed;
                bool ended = s.speed >= 0f ? to >= s.length : to <= 0f, first = s.first;
                if (ended) to = s.speed >= 0f ? s.length : 0f;
                s.enabled = !ended;
                s.time = ended ? 0f : to;
                s.first = false;
                s.clip.Fire(gameObject, from, to, first);
            }
        }
    }
}

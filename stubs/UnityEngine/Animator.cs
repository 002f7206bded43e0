// Stand-in for Unity: UnityEngine.Animator; its states are the controller's blank clips, entered by Play/SetTrigger.
namespace UnityEngine
{
    /// <summary>Plays the clips of its controller (state name = clip name) and fires their events; nothing plays until a state is entered.</summary>
    public class Animator : Behaviour, ITicked
    {
        private RuntimeAnimatorController _controller;
        private AnimationClip _clip;
        private float _time;
        private bool _first;

        /// <summary>The controller (its own blank one unless set).</summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return _controller ?? (_controller = RuntimeAnimatorController.Blank("BlankAnimatorController")); }
            set { _controller = value; _clip = null; }
        }
        public float speed { get; set; } = 1f;
        /// <summary>UnscaledTime ignores Time.timeScale.</summary>
        public AnimatorUpdateMode updateMode { get; set; }

        /// <summary>Enters the state of that name at normalizedTime (default: from the start, or goes on when already in it).</summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            AnimationClip c = System.Array.Find(runtimeAnimatorController.animationClips, x => x.name == stateName || "Base Layer." + x.name == stateName);
            if (c == null) { Debug.LogWarning("Animator.GotoState: State could not be found: " + stateName); return; }
            bool keep = float.IsNegativeInfinity(normalizedTime);
            if (keep && c == _clip) return;
            _clip = c;
            _time = keep ? 0f : normalizedTime * c.length;
            _first = true;
        }
        /// <summary>Starts the clip named like the trigger, else the controller's first clip (a blank controller has no transitions to read).</summary>
        public void SetTrigger(string name)
        {
            AnimationClip[] clips = runtimeAnimatorController.animationClips;
            AnimationClip c = System.Array.Find(clips, x => x.name == name) ?? (clips.Length > 0 ? clips[0] : null);
            if (c != null) Play(c.name, 0, 0f);
        }

        /// <summary>Advances the current state; its clip fires its events once, then stays at its end.</summary>
        void ITicked.Tick(float scaled, float unscaled)
        {
            if (_clip == null) return;
            AnimationClip c = _clip;
            float len = c.length, from = _time, to = from + (updateMode == AnimatorUpdateMode.UnscaledTime ? unscaled : scaled) * speed;
            bool first = _first;
            _first = false;
            _time = to;
            if (from < len || first) c.Fire(gameObject, System.Math.Min(from, len), System.Math.Min(to, len), first);
        }
    }
}

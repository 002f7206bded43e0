// Stand-in for Unity: UnityEngine.Behaviour, a component that can be switched on and off.
namespace UnityEngine
{
    /// <summary>A component with an enabled switch.</summary>
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        /// <summary>Enabled scripts get updated; switching runs OnEnable/OnDisable on an active object.</summary>
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && mb.awoken && go.activeInHierarchy) Runtime.SetLive(mb, value);
            }
        }
    }
}

// Stand-in for Unity: the player loop (object lists, script life cycle, one frame, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Something the engine advances each frame (animations, particles, sounds).</summary>
    internal interface ITicked { void Tick(float scaled, float unscaled); }

    /// <summary>The engine: scene objects, script life cycle, and the frame loop that Host.Step runs.</summary>
    internal static class Runtime
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> _scripts = new List<MonoBehaviour>();
        internal static readonly List<Component> ticked = new List<Component>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        private static readonly List<Object> _doomed = new List<Object>();
        private static readonly List<bool> _focus = new List<bool>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int frame;
        internal static bool inFixed;
        internal static AsyncOperation pendingLoad;
        private static float _fixedAccum;

        internal static void AddRoot(GameObject go) { roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
        internal static void MoveRoot(GameObject go, int i) { roots.Remove(go); roots.Insert(Math.Max(0, Math.Min(i, roots.Count)), go); }

        internal static void Attached(Component c)
        {
            if (c is MonoBehaviour mb) _scripts.Add(mb);
            if (c is ITicked) ticked.Add(c);
            if (c is Collider col) colliders.Add(col);
        }

        // ---- life cycle ----
        internal static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Messages.Call(mb, "Awake");
            if (mb.enabledFlag && mb.go.activeInHierarchy) SetLive(mb, true);
        }
        /// <summary>OnEnable (live) or OnDisable (not live); a script that stops being live loses its coroutines only with its object.</summary>
        internal static void SetLive(MonoBehaviour mb, bool live)
        {
            mb.live = live;
            Messages.Call(mb, live ? "OnEnable" : "OnDisable");
        }

        /// <summary>After a change of activeSelf or parent: Awake/OnEnable or OnDisable down the tree.</summary>
        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now && !was) Activate(go);
            else if (was && !now) Deactivate(go);
        }
        private static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (!mb.awoken) Wake(mb);
                else if (mb.enabledFlag && !mb.live) SetLive(mb, true);
            }
            foreach (Transform ch in go.transform.children.ToArray())
                if (ch.go.activeSelfFlag && go.activeInHierarchy) Activate(ch.go);
        }
        private static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb)
                {
                    Coroutine.Stop(mb);
                    if (mb.live) SetLive(mb, false);
                }
            foreach (Transform ch in go.transform.children.ToArray()) Deactivate(ch.go);
        }
        internal static void ActivateNew(GameObject go) { if (go.activeInHierarchy) Activate(go); }

        // ---- destruction ----
        internal static void ScheduleDestroy(Object obj) { if (!_doomed.Contains(obj)) _doomed.Add(obj); }
        internal static void FlushDestroy()
        {
            Object[] list = _doomed.ToArray();
            _doomed.Clear();
            foreach (Object o in list) if (o) DestroyNow(o, true);
        }
        /// <summary>Destroys now: OnDisable, then OnDestroy on scripts that woke; callbacks=false runs none.</summary>
        internal static void DestroyNow(Object obj, bool callbacks)
        {
            if (obj is GameObject go)
            {
                if (callbacks) { if (go.activeInHierarchy) Deactivate(go); CallDestroy(go); }
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform); else roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && callbacks)
                {
                    Coroutine.Stop(mb);
                    if (mb.live) SetLive(mb, false);
                    if (mb.awoken) Messages.Call(mb, "OnDestroy");
                }
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }
        private static void CallDestroy(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Messages.Call(mb, "OnDestroy");
            foreach (Transform ch in go.transform.children.ToArray()) CallDestroy(ch.go);
        }
        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform ch in go.transform.children) MarkDestroyed(ch.go);
        }

        // ---- frame ----
        internal static void QueueFocus(bool hasFocus) { _focus.Add(hasFocus); }

        /// <summary>Calls the message on every live script of an active object (that has started, unless starting).</summary>
        private static void Each(string message, object arg = null)
        {
            foreach (MonoBehaviour mb in _scripts.ToArray())
                if (mb.live && mb.started == (message != "Start") && !mb.destroyed && mb.go.activeInHierarchy)
                {
                    if (message == "Start") mb.started = true;
                    // Any message that returns an IEnumerator is run as a coroutine here, while
                    // Unity does this for Start but logs an error when Update, FixedUpdate or
                    // LateUpdate is a coroutine.
                    if (Messages.Call(mb, message, arg) is IEnumerator e) mb.StartCoroutine(e);
                }
        }

        /// <summary>One frame of the given length, in Unity's order.</summary>
        internal static void Step(float seconds)
        {
            frame++;
            Time.Advance(seconds);
            Input.BeginFrame();
            pendingLoad?.Advance();
            while (_scripts.Exists(mb => mb.live && !mb.started && !mb.destroyed && mb.go.activeInHierarchy)) Each("Start");
            foreach (bool f in _focus.ToArray()) Each("OnApplicationFocus", f);
            _focus.Clear();
            _fixedAccum += Time.deltaTime;
            // At most 16 fixed steps run in one frame, and after the loop the leftover time is cut
            // to one step, while Unity limits how far fixed steps catch up by
            // Time.maximumDeltaTime and sets no count.
            for (int n = 0; _fixedAccum >= Time.fixedDeltaTime - 1e-6f && n < 16; n++)
            {
                _fixedAccum -= Time.fixedDeltaTime;
                inFixed = true;
                Each("FixedUpdate");
                inFixed = false;
                Physics.Step();
            }
            _fixedAccum = Math.Min(_fixedAccum, Time.fixedDeltaTime);
            Each("Update");
            Coroutine.Tick();
            foreach (Component c in ticked.ToArray())
                if (!c.destroyed && (!(c is Behaviour b) || b.enabledFlag) && c.go.activeInHierarchy)
                    ((ITicked)c).Tick(Time.deltaTime, Time.unscaledDeltaTime);
            Each("LateUpdate");
            GUI.BeginFrame();
            // OnGUI runs once per frame here, while Unity calls it at least twice per frame, for
            // layout and repaint, plus once for each input event.
            Each("OnGUI");
            GUI.EndFrame();
            FlushDestroy();
            _scripts.RemoveAll(b => b.destroyed);
            ticked.RemoveAll(t => t.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            Input.EndFrame();
        }

        /// <summary>Ends the scene's objects (except those kept on load) and builds the registered scene.</summary>
        internal static void LoadNow(int index)
        {
            foreach (GameObject root in roots.ToArray()) if (!root.keepOnLoad && root) DestroyNow(root, true);
            scenes[index]();
        }

        /// <summary>Runs OnApplicationQuit on the scripts of active objects.</summary>
        internal static void Quit() { foreach (MonoBehaviour mb in _scripts.ToArray()) if (!mb.destroyed && mb.go.activeInHierarchy) Messages.Call(mb, "OnApplicationQuit"); }

        /// <summary>Forgets every object without callbacks.</summary>
        internal static void Reset()
        {
            foreach (GameObject go in roots) MarkDestroyed(go);
            roots.Clear(); _scripts.Clear(); ticked.Clear(); colliders.Clear(); _doomed.Clear(); _focus.Clear();
            scenes.Clear(); pendingLoad = null; _fixedAccum = 0f;
            Coroutine.Clear();
            Physics.Clear();
        }
    }
}

// The engine stand-in's player loop (no Unity code): object registry, message order, coroutines,
// Invoke, deferred Destroy and the fixed 1/30 s frame that the player program drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Host
{
    public static partial class Engine
    {
        public const float FrameTime = 1f / 30f;

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
        static float s_FixedTime;

        public static bool QuitRequested { get; internal set; }

        static partial void PhysicsStep();

        public static IEnumerable<GameObject> AllGameObjects() { return s_Objects.Where(g => !g.m_Destroyed).ToArray(); }
        public static IEnumerable<GameObject> Roots() { return AllGameObjects().Where(g => g.transform.parent == null); }

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        // ---- message order -------------------------------------------------------------------

        internal static void OnComponentAdded(Component c)
        {
            c.EngineAwake();
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Call(mb, "Awake");
            }
            if (mb.enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.m_OnEnableCalled = true;
                Messages.Call(mb, "OnEnable");
            }
        }

        static void Sleep(MonoBehaviour mb)
        {
            if (!mb.m_OnEnableCalled) return;
            mb.m_OnEnableCalled = false;
            Messages.Call(mb, "OnDisable");
        }

        internal static void OnBecameActive(GameObject go)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) Wake(mb);
        }

        internal static void OnBecameInactive(GameObject go)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                Sleep(mb);
                StopCoroutines(mb, c => true);
            }
        }

        internal static void OnEnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (enabled) Wake(mb);
            else Sleep(mb);
        }

        internal static void OnParentChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (Transform t in go.GetComponentsInChildren<Transform>())
            {
                if (now) OnBecameActive(t.gameObject);
                else OnBecameInactive(t.gameObject);
            }
        }

        // Runs the messages of a freshly cloned or loaded hierarchy once it is complete.
        internal static void WakeHierarchy(GameObject root)
        {
            foreach (Component c in root.GetComponentsInChildren<Component>(true)) c.EngineAwake();
            if (!root.activeInHierarchy) return;
            foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>())
                if (!mb.m_Destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        // ---- destroy ---------------------------------------------------------------------------

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                if (go.m_IsAsset) { go.m_Destroyed = true; return; }
                Transform[] subtree = go.GetComponentsInChildren<Transform>(true);
                foreach (Transform t in subtree)
                    if (t.gameObject.activeInHierarchy) OnBecameInactive(t.gameObject);
                foreach (Transform t in subtree)
                    foreach (MonoBehaviour mb in t.gameObject.GetComponents<MonoBehaviour>())
                        if (mb.m_Awoken) Messages.Call(mb, "OnDestroy");
                Transform parent = go.transform.parent;
                if (parent != null) parent.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
                foreach (Transform t in subtree)
                {
                    foreach (Component c in t.gameObject.m_Components) c.m_Destroyed = true;
                    t.gameObject.m_Destroyed = true;
                }
                s_Objects.RemoveAll(g => g.m_Destroyed);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    Sleep(mb);
                    StopCoroutines(mb, x => true);
                    if (mb.m_Awoken) Messages.Call(mb, "OnDestroy");
                }
                c.gameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            else obj.m_Destroyed = true;
        }

        // ---- coroutines ------------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine);
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.m_Owner == owner && match(c)) c.m_Done = true;
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { c.m_Done = true; return; }
            object y = c.m_Routine.Current;
            c.m_Wait = y;
            c.m_YieldFrame = Time.frameCount;
            if (y is WaitForSeconds w) c.m_ResumeAt = Time.time + w.m_Seconds;
            else if (y is IEnumerator nested && !(y is Coroutine)) c.m_Wait = StartCoroutine(c.m_Owner, nested);
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object y = c.m_Wait;
            if (y is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (y is WaitForSeconds) return Time.time >= c.m_ResumeAt;
            if (y is Coroutine nested) return nested.m_Done;
            if (y is IEngineWait wait) return !wait.KeepWaiting;
            return c.m_YieldFrame < Time.frameCount;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                MonoBehaviour owner = c.m_Owner;
                if (owner == null || !owner.gameObject.activeInHierarchy) { c.m_Done = true; continue; }
                if (Ready(c, endOfFrame)) Advance(c);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---- Invoke ----------------------------------------------------------------------------

        class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float At;
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
        {
            s_Invokes.Add(new InvokeEntry { Owner = mb, Method = method, At = Time.time + delay });
        }
        internal static void CancelInvokes(MonoBehaviour mb)
        {
            s_Invokes.RemoveAll(i => i.Owner == mb);
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry i in s_Invokes.ToArray())
            {
                if (i.Owner == null) { s_Invokes.Remove(i); continue; }
                if (Time.time < i.At || !s_Invokes.Contains(i)) continue;
                s_Invokes.Remove(i);
                Messages.Invoke(i.Owner, i.Method, null);
            }
        }

        // ---- the frame -------------------------------------------------------------------------

        static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            foreach (GameObject go in AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                    if (mb.enabled && !mb.m_Destroyed) yield return mb;
            }
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in LiveBehaviours().ToArray())
                if (!mb.m_Destroyed && mb.m_Started && mb.isActiveAndEnabled) Messages.Call(mb, message);
        }

        /// <summary>Runs one frame of FrameTime seconds (scaled by Time.timeScale).</summary>
        public static void Frame()
        {
            // Each frame advances by exactly 1/30 s times timeScale, however much real time has
            // passed, unlike Unity, which measures the elapsed time.
            Time.BeginFrame(FrameTime);
            SceneManagement.SceneManager.ActivatePending();

            // Because the fixed step equals the frame step, a timeScale of 1 gives exactly one
            // FixedUpdate per frame. At a timeScale of 0.5, time grows by 1/60 s per frame, so a
            // step runs only every second frame. The 1e-5 slack keeps float rounding from skipping
            // a step.
            while (s_FixedTime + FrameTime <= Time.time + 1e-5f)
            {
                s_FixedTime += FrameTime;
                // Unlike Unity, which calls Start before a script's first FixedUpdate, this stub
                // runs CallAll only for behaviours that have already started. A behaviour enabled
                // this frame gets its first FixedUpdate only on the next frame.
                CallAll("FixedUpdate");
                PhysicsStep();
            }

            foreach (MonoBehaviour mb in LiveBehaviours().ToArray())
            {
                if (mb.m_Started || mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
                mb.m_Started = true;
                Messages.Call(mb, "Start");
            }
            CallAll("Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (GameObject go in AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && (!(c is Behaviour b) || b.enabled)) c.EngineUpdate(Time.deltaTime);
            }
            CallAll("LateUpdate");

            GuiLog.Drawn.Clear();
            // OnGUI runs once per frame here, unlike Unity, which calls it once for each layout,
            // repaint and input event.
            CallAll("OnGUI");
            GuiLog.PendingClick = null;

            RunCoroutines(true);

            foreach (KeyValuePair<Object, float> p in s_PendingDestroy.ToArray())
            {
                if (p.Value > Time.time + 1e-5f) continue;
                s_PendingDestroy.Remove(p);
                DestroyNow(p.Key);
            }
            Input.EndFrame();
        }

        /// <summary>Application.Quit: OnApplicationQuit on every live behaviour, then the loop stops.</summary>
        public static void Quit()
        {
            if (QuitRequested) return;
            QuitRequested = true;
            foreach (MonoBehaviour mb in LiveBehaviours().ToArray()) Messages.Call(mb, "OnApplicationQuit");
        }

        // Destroys every scene object not kept by DontDestroyOnLoad (a scene change).
        internal static void UnloadScene()
        {
            foreach (GameObject go in Roots().ToArray())
                if (!go.m_DontDestroy) DestroyNow(go);
        }
    }

    internal interface IEngineWait
    {
        bool KeepWaiting { get; }
    }
}

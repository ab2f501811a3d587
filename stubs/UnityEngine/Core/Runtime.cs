// Stand-in for Unity's Time, Input, Application, Debug, Screen, coroutine yields and attributes
// (engine stand-in; no Unity code). Input is set by the player program through Host.InputState.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Host;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        /// <summary>
        /// Unlike Unity, where fixedDeltaTime is settable and defaults to 0.02 s, this stub has no
        /// setter and always returns the engine's frame time of 1/30 s.
        /// </summary>
        public static float fixedDeltaTime { get { return Engine.FrameTime; } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        internal static bool s_Touching;
        internal static Touch s_Touch;
        // A second finger, down only while the first is (the map's pinch).
        internal static bool s_Touching2;
        internal static Touch s_Touch2;

        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
        public static int touchCount { get { return s_Touching ? (s_Touching2 ? 2 : 1) : 0; } }
        public static Touch GetTouch(int index)
        {
            if (index == 1 && s_Touching && s_Touching2) return s_Touch2;
            if (!s_Touching || index != 0) throw new ArgumentException("Index out of bounds.");
            return s_Touch;
        }
        /// <summary>
        /// Unity reports the live pointer position here, but this stub gives the first finger's
        /// last set position (z is 0), even after that finger has lifted.
        /// </summary>
        public static Vector3 mousePosition { get { return s_Touch.position; } }
        /// <summary>
        /// Only button 0 can report a press in this stub, unlike Unity, where buttons 1 and 2 work
        /// too, and it is true only in a frame whose first touch is in the Began phase.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Touching && s_Touch.phase == TouchPhase.Began; }

        internal static void EndFrame()
        {
            s_KeysDown.Clear();
            Age(ref s_Touching, ref s_Touch);
            Age(ref s_Touching2, ref s_Touch2);
        }

        static void Age(ref bool touching, ref Touch touch)
        {
            if (!touching) return;
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) touching = false;
            else
            {
                Touch t = touch;
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                touch = t;
            }
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string dataPath
        {
            get { return Environment.GetEnvironmentVariable("GAME_ASSETS_PATH") ?? Path.Combine(AppContext.BaseDirectory, "Assets"); }
        }
        public static string persistentDataPath
        {
            get
            {
                string path = Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? "userdata");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static string loadedLevelName { get { return SceneManagement.SceneManager.s_ActiveScene; } }
        // GAME_NETWORK=none: the device has no network connection.
        public static NetworkReachability internetReachability
        {
            // Unity asks the device for its network state, but this stub reads only the variable,
            // so any value other than "none" counts as a local network.
            get { return Environment.GetEnvironmentVariable("GAME_NETWORK") == "none" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
        public static void Quit() { Engine.Quit(); }
    }

    public static class Debug
    {
        static void Write(string prefix, object message) { Console.Out.WriteLine(prefix + (message ?? "Null")); }
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning: ", string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720 here, unlike Unity, which reports the actual window or
        /// display size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly System.Collections.IEnumerator m_Routine;
        internal object m_Wait;
        internal int m_YieldFrame;
        internal float m_ResumeAt;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : Attribute { }
    public sealed class RangeAttribute : PropertyAttribute
    {
        /// <summary>
        /// The bounds are ignored here, unlike Unity, whose RangeAttribute keeps them in public min
        /// and max fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

namespace UnityEngine.Host
{
    /// <summary>What the player program's key and finger commands set.</summary>
    public static class InputState
    {
        public static void PressKey(KeyCode key) { Input.s_KeysDown.Add(key); }
        public static void SetTouch(Vector2 position, TouchPhase phase)
        {
            Vector2 delta = Input.s_Touching ? position - Input.s_Touch.position : Vector2.zero;
            Input.s_Touching = true;
            Input.s_Touch = new Touch { position = position, deltaPosition = delta, phase = phase };
            // The second finger lifts with the first.
            if (phase == TouchPhase.Ended && Input.s_Touching2) SetSecondTouch(Input.s_Touch2.position, phase);
        }
        /// <summary>The second finger, for a pinch; it reaches no UI element.</summary>
        public static void SetSecondTouch(Vector2 position, TouchPhase phase)
        {
            Vector2 delta = Input.s_Touching2 ? position - Input.s_Touch2.position : Vector2.zero;
            Input.s_Touching2 = true;
            Input.s_Touch2 = new Touch { position = position, deltaPosition = delta, phase = phase };
        }
        public static void ClearTouch() { Input.s_Touching = false; Input.s_Touching2 = false; }
    }
}

// The engine stand-in's message dispatch (no Unity code): finds a method by name on a behaviour,
// private ones and those of base classes too, the most derived first, as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Host
{
    public static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_Cache = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (s_Cache.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.GetParameters().Length > 1 || m.IsGenericMethodDefinition) continue;
                    found = m;
                    break;
                }
                if (found != null) break;
            }
            s_Cache[(type, name)] = found;
            return found;
        }

        internal static void Call(MonoBehaviour mb, string name) { Invoke(mb, name, null); }

        /// <summary>Calls name() or name(arg) on the behaviour; exceptions are logged as Unity does.</summary>
        public static object Invoke(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        /// <summary>Sends the message to every behaviour of the object that has the method.</summary>
        public static void Send(GameObject go, string name, object arg)
        {
            if (go == null) return;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                if (!mb.m_Destroyed) Invoke(mb, name, arg);
        }
    }

    public static class GuiLog
    {
        public static readonly List<string> Drawn = new List<string>();
        public static string PendingClick;

        public static void Draw(string kind, string text) { Drawn.Add(kind + " \"" + text + "\""); }
    }
}

// The engine stand-in's Instantiate (no Unity code): copies a hierarchy with its components and their
// serialized field values; references that point inside the copied hierarchy point into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Host;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Transform TransformOf(Object o)
        {
            if (o is GameObject go) return go.transform;
            if (o is Component c) return c.transform;
            return null;
        }

        internal static Object Clone(Object original, Transform parent, bool worldSpace)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Transform source = TransformOf(original);
            if (source == null) return CloneAsset(original);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyObjects(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            Transform t = copy.transform;
            if (parent != null)
            {
                t.SetParent(parent, false);
                if (worldSpace)
                {
                    t.position = source.position;
                    t.rotation = source.rotation;
                }
            }
            Engine.WakeHierarchy(copy);
            return map[original];
        }

        static Object CloneAsset(Object original)
        {
            Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
            copy.m_Name = original.name + "(Clone)";
            CopyFields(original, copy, new Dictionary<Object, Object>());
            return copy;
        }

        static GameObject CopyObjects(Transform source, Dictionary<Object, Object> map)
        {
            GameObject src = source.gameObject;
            GameObject go = new GameObject(src.name, false, source.GetType());
            go.layer = src.layer;
            go.tag = src.tag;
            go.m_Active = src.m_Active;
            map[src] = go;
            map[source] = go.transform;
            go.transform.m_LocalPosition = source.m_LocalPosition;
            go.transform.m_LocalRotation = source.m_LocalRotation;
            go.transform.m_LocalScale = source.m_LocalScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)cc).SetEnabledSilently(b.enabled);
                go.AddInstance(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.m_Children)
            {
                GameObject cgo = CopyObjects(child, map);
                cgo.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(cgo.transform);
            }
            return go;
        }

        static bool Copies(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            if (f.DeclaringType.Assembly == typeof(Object).Assembly) return true;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) return false;
            return Serializable(f.FieldType);
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace == "UnityEngine";
        }

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Copies(f)) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string) return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && t.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value is IDictionary dict && t.IsGenericType)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in dict) copy[e.Key] = CopyValue(e.Value, map);
                return copy;
            }
            if (t.IsValueType || typeof(Delegate).IsAssignableFrom(t)) return value;
            object inner = Activator.CreateInstance(t, true);
            CopyFields(value, inner, map);
            return inner;
        }
    }
}

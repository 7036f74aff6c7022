// Stand-in for Unity's Instantiate: deep-clones a GameObject hierarchy and copies component fields by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        public static T Clone<T>(T original) where T : Object
        {
            if (Object.IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject src = original as GameObject;
            if (src == null && original is Component)
                src = (original as Component).gameObject;
            if (src == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map, typeof(object));
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }

            GameObject root = Shell(src, map);
            root.name = src.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
            {
                Component from = pair.Key as Component;
                if (from != null)
                    CopyComponent(from, (Component)pair.Value, map);
            }
            root.transform.m_LocalPosition = src.transform.position;
            root.SetActive(src.m_ActiveSelf);
            return (T)map[original];
        }

        // creates the objects and components of the hierarchy, the root inactive, without messages
        private static GameObject Shell(GameObject src, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name);
            dst.m_ActiveSelf = map.Count == 0 ? false : src.m_ActiveSelf;
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.m_Components)
                if (!(c is Transform))
                    map[c] = dst.AddRaw(c.GetType());
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cc = Shell(child.m_GameObject, map);
                cc.transform.Attach(dst.transform);
            }
            return dst;
        }

        private static void CopyComponent(Component from, Component to, Dictionary<object, object> map)
        {
            Transform tf = from as Transform;
            if (tf != null)
            {
                Transform tt = (Transform)to;
                tt.m_LocalPosition = tf.m_LocalPosition;
                tt.m_LocalScale = tf.m_LocalScale;
                return;
            }
            CopyFields(from, to, map, typeof(Component));
        }

        private static FieldInfo[] Fields(Type type, Type stop)
        {
            FieldInfo[] fields;
            if (s_Fields.TryGetValue(type, out fields))
                return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            // Every instance field down to the stop type is copied here, private ones included,
            // unless it is marked NonSerialized. Unity's Instantiate copies only the fields it
            // serializes, which are public or marked SerializeField, and leaves the rest at their
            // initial values.
            for (Type t = type; t != null && t != stop && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false))
                        list.Add(f);
            fields = list.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> map, Type stop)
        {
            foreach (FieldInfo f in Fields(from.GetType(), stop))
            {
                object value;
                if (TryClone(f.GetValue(from), map, out value))
                    f.SetValue(to, value);
            }
        }

        // copies a field value: engine objects are remapped into the clone, data is deep-copied;
        // false for values that cannot be copied (the clone keeps its own)
        private static bool TryClone(object v, Dictionary<object, object> map, out object result)
        {
            result = v;
            if (v == null)
                return true;
            Object o = v as Object;
            if (!ReferenceEquals(o, null))
            {
                object mapped;
                if (map.TryGetValue(o, out mapped))
                    result = mapped;
                return true;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal)
                return true;
            if (t.IsValueType)
            {
                foreach (FieldInfo f in Fields(t, null))
                {
                    if (f.FieldType.IsPrimitive || f.FieldType.IsEnum)
                        continue;
                    object fv;
                    if (TryClone(f.GetValue(v), map, out fv))
                        f.SetValue(v, fv);
                }
                return true;
            }
            object done;
            if (map.TryGetValue(v, out done))
            {
                result = done;
                return true;
            }
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                Array a = (Array)v;
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++)
                {
                    object e;
                    if (TryClone(a.GetValue(i), map, out e))
                        na.SetValue(e, i);
                }
                result = na;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (object item in (IList)v)
                {
                    object e;
                    TryClone(item, map, out e);
                    nl.Add(e);
                }
                result = nl;
                return true;
            }
            // Dictionaries are deep-copied here entry by entry. Unity does not serialize
            // dictionaries, so after its Instantiate a dictionary field holds only what its
            // initializer gives.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary nd = (IDictionary)Activator.CreateInstance(t);
                map[v] = nd;
                foreach (DictionaryEntry de in (IDictionary)v)
                {
                    object k, e;
                    TryClone(de.Key, map, out k);
                    TryClone(de.Value, map, out e);
                    nd[k] = e;
                }
                result = nd;
                return true;
            }
            bool own = t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
                && (t.Namespace == null || !t.Namespace.StartsWith("System"));
            if (!own)
                return false;
            object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
            map[v] = n;
            CopyFields(v, n, map, null);
            result = n;
            return true;
        }
    }
}

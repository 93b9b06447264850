// Stand-in for the Unity engine's Instantiate: copies an object with its children and components.
// As the engine does, a script's serialized fields (public or [SerializeField]: values, strings,
// engine objects, arrays, lists and [Serializable] classes) are copied, and references to objects
// inside the copied tree are pointed at their copies; other fields keep what the constructor gave.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            var asGo = original as GameObject;
            var asComp = original as Component;
            if (asGo == null && asComp == null)
            {
                // A plain object is copied shallowly here, so a reference field such as a
                // Material's colour dictionary is shared with the original. In Unity, a copied
                // Material gets its own properties.
                var copy = (Object)typeof(object).GetMethod("MemberwiseClone", Fields).Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var root = CreateTree(asGo ?? asComp.gameObject, map);
            root.name += "(Clone)";
            foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
                if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
            Place(root);
            Player.Awaken(root);
            return asGo != null ? root : map[asComp];
        }

        static GameObject CreateTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(false) { name = src.name, tag = src.tag, isStatic = src.isStatic };
            if (!src.activeSelf) go.SetActive(false);
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children)
            {
                var cgo = CreateTree(child.gameObject, map);
                cgo.transform.SetParent(go.transform);
            }
            return go;
        }

        static void Place(GameObject go)
        {
            Player.Register(go);
            foreach (var child in go.transform.children) Place(child.gameObject);
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool engine = src.GetType().Assembly == typeof(Component).Assembly;
            for (var t = src.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    if (engine) { if (t == typeof(Transform) && !f.FieldType.IsValueType) continue; }
                    else if (!Serialized(f)) continue;
                    object v;
                    if (Copy(f.GetValue(src), f.FieldType, map, out v)) f.SetValue(dst, v);
                }
        }

        static bool Serialized(FieldInfo f)
        {
            return !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
        }

        // False where the engine would not serialize the value: the copy keeps its own.
        static bool Copy(object v, Type type, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            // A null field stays null in the copy here. Unity's serializer gives a null field of a
            // [Serializable] class type a new instance.
            if (v == null) return true;
            var o = v as Object;
            if (o != null) { Object m; if (map.TryGetValue(o, out m)) result = m; return true; }
            if (type.IsPrimitive || type.IsEnum || v is string || type.IsValueType) return true;
            if (type.IsArray)
            {
                var src = (Array)v;
                var arr = Array.CreateInstance(type.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) { object e; if (Copy(src.GetValue(i), type.GetElementType(), map, out e)) arr.SetValue(e, i); }
                result = arr;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                var et = type.GetGenericArguments()[0];
                foreach (var e in (IList)v) { object x; list.Add(Copy(e, et, map, out x) ? x : null); }
                result = list;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = Activator.CreateInstance(type);
                // Only the public fields of a nested [Serializable] value are copied here, while
                // Unity also copies its private [SerializeField] fields.
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object x;
                    if (!f.IsInitOnly && Copy(f.GetValue(v), f.FieldType, map, out x)) f.SetValue(copy, x);
                }
                result = copy;
                return true;
            }
            return false;
        }
    }
}

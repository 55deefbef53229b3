// Stand-in for UnityEngine.Object: a destroyed object compares equal to null and converts to false;
// Instantiate copies a GameObject with its components and children, pointing references inside the
// copy at the copies, as Unity's serializer does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Uses the short type name, as in "Cube (GameObject)", where Unity prints the
        /// namespace-qualified one, as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => $"{name} ({GetType().Name})";

        /// <summary>Removes the object at the end of the frame, as Unity does.</summary>
        public static void Destroy(Object o)
        {
            if (o) Engine.DestroyLater(o);
        }

        public static void DestroyImmediate(Object o)
        {
            if (!o) return;
            if (o is GameObject go) go.DestroyNow();
            else if (o is Component c) c.gameObject.RemoveComponent(c);
            else o.destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original, null, false);
            Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (original is ScriptableObject so)
            {
                var copySo = (ScriptableObject)Activator.CreateInstance(so.GetType());
                Cloner.CopyFields(so, copySo, new Dictionary<Object, Object>());
                copySo.name = so.name + "(Clone)";
                return (T)(Object)copySo;
            }
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Cloner.CloneHierarchy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) Cloner.CopyFields(from, pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, worldPositionStays);
            copy.ActivateTree();
            return (T)map[original];
        }
    }

    internal static class Cloner
    {
        internal static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.SetActiveSilently(source.activeSelf);
            map[source] = copy;
            copy.transform.CopyLayoutFrom(source.transform);
            map[source.transform] = copy.transform;
            foreach (Component c in source.Components.Skip(1))
                map[c] = copy.AttachSilently(c.GetType(), c is Behaviour b && b.enabled);
            foreach (Transform child in source.transform)
            {
                GameObject childCopy = CloneHierarchy(child.gameObject, map);
                childCopy.transform.AttachTo(copy.transform);
            }
            return copy;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            // The walk stops at the first type in the UnityEngine namespace itself, so a cloned
            // built-in component gets none of those fields copied (only its enabled flag and, for
            // transforms, the layout), where Unity copies a built-in component's whole state;
            // UnityEngine.UI and TMPro are different namespaces and are not cut off.
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object) && t.Namespace != "UnityEngine"; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        yield return f;
        }

        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, CloneValue(f.GetValue(from), map));
        }

        static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return value;
                case Array a:
                    var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) array.SetValue(CloneValue(a.GetValue(i), map), i);
                    return array;
                case IList list when value.GetType().IsGenericType:
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copy.Add(CloneValue(item, map));
                    return copy;
            }
            Type type = value.GetType();
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type))
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return copy;
            }
            // A struct comes back as a copy of its boxed value, so Object references inside it
            // still point at the originals and its arrays and lists are shared; Unity's serializer
            // remaps and copies those too.
            return value;
        }

        /// <summary>
        /// What Unity's serializer leaves in a fresh object: no null [Serializable] class, list,
        /// array or string among its serialized fields.
        /// </summary>
        internal static void FillSerializedFields(object target)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                object value = null;
                if (t == typeof(string)) value = "";
                else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
                else if (t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
                         && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null)
                {
                    value = Activator.CreateInstance(t, true);
                    FillSerializedFields(value);
                }
                if (value != null) f.SetValue(target, value);
            }
        }
    }
}

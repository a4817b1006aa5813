// Stand-in for Unity's object copy behind Instantiate: every instance field is copied by reflection; references into
// the original hierarchy are pointed at the copy, a copy's UnityEvents have no listeners and delegates are dropped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>A live root copy at the original's world position; Awake at once when active (deferred while a scene loads).</summary>
        internal static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            var copy = CopyTree(original, null, map);
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component c) CopyFields(c, pair.Value, c.GetType(), typeof(Component), map);
            }
            copy.transform.localPosition = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            if (!Engine.loading && copy.activeInHierarchy) Engine.Wake(Engine.BehavioursOf(copy));
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(parent is null ? original.name + "(Clone)" : original.name);
            copy.active = original.active;
            if (!(parent is null)) copy.transform.Reparent(parent);
            map[original] = copy;
            foreach (var c in original.components)
            {
                if (c is Transform)
                {
                    map[c] = copy.transform;
                    continue;
                }
                var added = (Component)Activator.CreateInstance(c.GetType(), true);
                Engine.Attach(copy, added);
                map[c] = added;
            }
            foreach (var child in original.transform.children) CopyTree(child.go, copy.transform, map);
            return copy;
        }

        static void CopyFields(object from, object to, Type type, Type stop, Dictionary<object, object> map)
        {
            for (var t = type; t != null && t != stop; t = t.BaseType)
            {
                foreach (var f in t.GetFields(Fields))
                {
                    // Every instance field not marked NonSerialized is copied, private ones
                    // included, whereas Unity's Instantiate copies only serialized fields (public
                    // or marked SerializeField) and leaves the rest at their defaults.
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(to, Convert(f.GetValue(from), map));
                }
            }
        }

        static object Convert(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (value is Object obj) return map.TryGetValue(obj, out var mapped) ? mapped : obj;
            if (value is Delegate) return null;
            var type = value.GetType();
            // A copied UnityEvent starts with no listeners in this stub, whereas Unity's
            // Instantiate keeps the persistent listeners set in the inspector.
            if (value is UnityEventBase) return Activator.CreateInstance(type, true);
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Convert(array.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) copy.Add(Convert(item, map));
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
            {
                var copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, type, typeof(object), map);
                return copy;
            }
            return value;
        }
    }
}

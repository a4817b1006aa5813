// Stand-in for Unity's Object: a name, `== null` for destroyed objects, Instantiate, Destroy and FindObjectOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            if (a is null || b is null) return (a is null || a.destroyed) && (b is null || b.destroyed);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Deep-copies a GameObject (or a component's GameObject, returning the copy's matching component)
        /// with its children; references inside the original point inside the copy.</summary>
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object Instantiate(Object original)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var component = original as Component;
            var copy = Cloner.Clone(component is null ? (GameObject)original : component.gameObject, map);
            return component is null ? copy : (Object)map[component];
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null)) Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>The first component of type T (class or interface) on an active scene object, in hierarchy order.</summary>
        public static T FindObjectOfType<T>() where T : class
        {
            foreach (var go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                var found = go.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }
    }
}

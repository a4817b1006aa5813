// Stand-in for Unity's GameObject: components, activity and the hierarchy (every transform is a RectTransform).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's GameObject, this stub has no tag, layer, static Find or Type-argument
    /// GetComponent members; components can only be looked up with the generic methods.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool prefab;
        readonly RectTransform rect;

        public GameObject(string name)
        {
            this.name = name;
            rect = new RectTransform();
            rect.go = this;
            components.Add(rect);
            Engine.roots.Add(this);
        }

        public Transform transform { get { return rect; } }
        public bool activeSelf { get { return active; } }
        /// <summary>False for a prefab and everything under it.</summary>
        public bool activeInHierarchy { get { return !prefab && active && (rect.parentT is null || rect.parentT.go.activeInHierarchy); } }
        internal bool ActiveChain { get { return active && (rect.parentT is null || rect.parentT.go.ActiveChain); } }

        /// <summary>Activation sends Awake (first time) and OnEnable; deactivation OnDisable and ends the coroutines.</summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(Transform).IsAssignableFrom(typeof(T))) return (T)(object)rect;
            var c = (T)Activator.CreateInstance(typeof(T), true);
            Engine.Attach(this, c);
            if (!Engine.loading && activeInHierarchy && c is MonoBehaviour b) Engine.Wake(new List<MonoBehaviour> { b });
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (c is T found) return found;
            }
            return default(T);
        }

        /// <summary>This object's first, then its children's depth-first in child order.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            if (includeInactive || ActiveChain) Collect(this, includeInactive, list);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            var all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            foreach (var c in go.components)
            {
                if (c is T found) list.Add(found);
            }
            foreach (var child in go.rect.children)
            {
                if (includeInactive || child.go.active) Collect(child.go, includeInactive, list);
            }
        }
    }
}

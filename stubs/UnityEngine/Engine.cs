// Stand-in for the Unity engine's insides: the scene's objects, their messages, coroutines, invokes and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool loading;
        internal static bool inFrame;
        internal static bool inEndPhase;
        internal static double time;
        internal static double loadTime;
        internal static int frame;

        const double Epsilon = 1e-6;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal sealed class InvokeCall
        {
            internal readonly MonoBehaviour target;
            internal readonly string method;
            internal readonly float rate;
            internal double at;

            internal InvokeCall(MonoBehaviour target, string method, float delay, float rate)
            {
                this.target = target;
                this.method = method;
                this.rate = rate;
                at = time + delay;
            }
        }

        /// <summary>Forgets every object (the old ones now == null) and everything scheduled.</summary>
        internal static void Clear()
        {
            foreach (var go in roots.ToArray()) MarkDestroyed(go);
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            loading = false;
            inFrame = false;
            inEndPhase = false;
            time = 0;
            loadTime = 0;
            frame = 0;
        }

        /// <summary>Every live scene object (not prefabs), in hierarchy order.</summary>
        internal static List<GameObject> SceneObjects()
        {
            var list = new List<GameObject>();
            foreach (var go in roots)
            {
                if (!go.prefab) AddTree(go, list);
            }
            return list;
        }

        static void AddTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (var child in go.transform.children) AddTree(child.go, list);
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour b) behaviours.Add(b);
        }

        // ----- messages -----

        /// <summary>A parameterless instance method of that name, any access, declared by the script's classes.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name), out m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, Type.EmptyTypes, null);
            }
            methods[(type, name)] = m;
            return m;
        }

        /// <summary>Sends a message; an exception is logged, as Unity does, and the frame goes on.</summary>
        internal static void Send(MonoBehaviour b, string message)
        {
            var m = FindMethod(b.GetType(), message);
            if (m == null) return;
            try
            {
                var result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (Exception e)
            {
                LogException(e, b, message);
            }
        }

        internal static void LogException(Exception e, Object script, string where)
        {
            string trace = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + script.GetType().Name + "." + where + " on '"
                + script.name + "') " + trace);
        }

        // ----- activation -----

        /// <summary>Awake for those not yet awoken, then OnEnable, for the behaviours on active objects.</summary>
        internal static void Wake(List<MonoBehaviour> list)
        {
            // All Awake calls run before any OnEnable in this stub; Unity sends each behaviour its
            // OnEnable right after its own Awake.
            foreach (var b in list)
            {
                if (b.awoken || b.destroyed || !b.go.activeInHierarchy) continue;
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (var b in list)
            {
                if (b.awoken && !b.destroyed && b.isActiveAndEnabled) Send(b, "OnEnable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (loading || was == go.activeInHierarchy) return;
            var list = new List<MonoBehaviour>();
            CollectBehaviours(go, list, true);
            if (!was)
            {
                Wake(list);
                return;
            }
            foreach (var b in list)
            {
                StopCoroutines(b);
                if (b.awoken && b.enabled) Send(b, "OnDisable");
            }
        }

        static void CollectBehaviours(GameObject go, List<MonoBehaviour> list, bool root)
        {
            if (!root && !go.active) return;
            foreach (var c in go.components)
            {
                if (c is MonoBehaviour b) list.Add(b);
            }
            foreach (var child in go.transform.children) CollectBehaviours(child.go, list, false);
        }

        internal static List<MonoBehaviour> BehavioursOf(GameObject go)
        {
            var list = new List<MonoBehaviour>();
            CollectBehaviours(go, list, true);
            return list;
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            var b = behaviour as MonoBehaviour;
            if (loading || b is null || !b.awoken || !b.go.activeInHierarchy) return;
            Send(b, b.enabled ? "OnEnable" : "OnDisable");
        }

        // ----- frame phases -----

        /// <summary>Start once, before a behaviour's first Update.</summary>
        internal static void StartPhase()
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                if (b.started || !b.awoken || b.destroyed || !b.isActiveAndEnabled) continue;
                b.started = true;
                Send(b, "Start");
            }
        }

        /// <summary>Update or OnGUI to the started, active and enabled behaviours that existed when the phase began.</summary>
        internal static void MessagePhase(string message)
        {
            int count = behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                var b = behaviours[i];
                if (b.started && !b.destroyed && b.isActiveAndEnabled) Send(b, message);
            }
        }

        internal static void InvokePhase()
        {
            foreach (var call in invokes.ToArray())
            {
                if (call.target.destroyed)
                {
                    invokes.Remove(call);
                    continue;
                }
                if (time + Epsilon < call.at) continue;
                if (call.rate > 0) call.at += call.rate;
                else invokes.Remove(call);
                if (FindMethod(call.target.GetType(), call.method) == null)
                {
                    Debug.LogError("Trying to Invoke method: " + call.target.GetType().Name + "." + call.method + " couldn't be called.");
                    invokes.Remove(call);
                    continue;
                }
                Send(call.target, call.method);
            }
        }

        // ----- coroutines -----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines)
            {
                if (c.owner == owner) c.done = true;
            }
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.done = true;
                LogException(e, c.owner, "coroutine");
                return;
            }
            object y = c.routine.Current;
            c.atEnd = y is WaitForEndOfFrame;
            // frame is the running frame inside one, else the next one
            c.readyFrame = !inFrame || (c.atEnd && !inEndPhase) ? frame : frame + 1;
            c.resumeAt = y is WaitForSeconds w ? time + w.seconds : 0;
            c.waitFor = y as Coroutine;
        }

        /// <summary>Resumes the coroutines whose wait is over: the frame's normal ones, or (end) the end-of-frame ones.</summary>
        internal static void CoroutinePhase(bool end)
        {
            inEndPhase = end;
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || c.atEnd != end || frame < c.readyFrame) continue;
                if (time + Epsilon < c.resumeAt || (c.waitFor != null && !c.waitFor.done)) continue;
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            inEndPhase = false;
        }

        // ----- destroys -----

        internal static void DestroyPhase()
        {
            while (destroyQueue.Count > 0)
            {
                var list = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var obj in list) DestroyNow(obj);
            }
            behaviours.RemoveAll(b => b.destroyed);
            coroutines.RemoveAll(c => c.done);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var t = go.transform;
                if (t.parentT is null) roots.Remove(go);
                else t.parentT.children.Remove(t);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is silently ignored here; Unity also refuses but logs an
                // error.
                if (c is Transform) return;
                c.go.components.Remove(c);
                MarkComponent(c);
            }
            else obj.destroyed = true;
        }

        /// <summary>
        /// Behaviours destroyed here, through DestroyPhase or Clear, get no OnDisable or OnDestroy
        /// message, whereas Unity sends OnDestroy to awoken behaviours and OnDisable to enabled
        /// ones.
        /// </summary>
        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) MarkComponent(c);
            foreach (var child in go.transform.children) MarkDestroyed(child.go);
        }

        static void MarkComponent(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b) StopCoroutines(b);
        }
    }
}

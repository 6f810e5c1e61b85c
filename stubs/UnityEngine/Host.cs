// Stand-in for the Unity engine's player loop (not the engine): a host calls Host.Frame, which runs
// the scripts' messages, coroutines, Invoke, tweens and deferred Destroy as Unity would each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float waitUntil;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Host
    {
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        /// Runs once a frame after Update: tweens hang on it.
        public static event Action<float> Tick;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// One frame of dt seconds (scaled by Time.timeScale).
        public static void Frame(float dt = 0.02f)
        {
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Behaviour b in Live()) if (!b.started) { b.started = true; Send(b, "Start"); }
            // FixedUpdate runs exactly once per frame here, using the frame's scaled deltaTime.
            // Unity runs it on its own fixed timestep instead, zero or more times a frame.
            foreach (Behaviour b in Live()) if (b.started) Send(b, "FixedUpdate");
            foreach (Rigidbody rb in All<Rigidbody>()) if (!rb.isKinematic) rb.transform.position += rb.velocity * Time.deltaTime;
            foreach (Behaviour b in Live()) if (b.started) Send(b, "Update");
            // A coroutine whose behaviour is disabled or whose object is inactive only pauses
            // here. Unity keeps running it while just the behaviour is disabled, and stops it for
            // good when the object is deactivated. Yielding another Coroutine here waits one
            // frame, not until that coroutine finishes.
            foreach (Coroutine co in coroutines.ToList())
                if (co.owner.isActiveAndEnabled && Time.time >= co.waitUntil) Step(co);
            foreach (var inv in invokes.Where(i => Time.time >= i.at).ToList())
            {
                invokes.Remove(inv);
                if (inv.owner) Send(inv.owner, inv.method);
            }
            Tick?.Invoke(Time.deltaTime);
            foreach (Behaviour b in Live()) if (b.started) Send(b, "LateUpdate");
            FlushDestroyed();
        }

        public static void Run(int frames, float dt = 0.02f) { for (int i = 0; i < frames; i++) Frame(dt); }

        /// Forgets the whole scene, as loading a new one would.
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToList()) Destroy(g);
            behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            GameObject.all.Clear();
            Time.timeScale = 1f;
        }

        internal static IEnumerable<T> All<T>() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToList();

        static List<Behaviour> Live() => behaviours.Where(b => !b.destroyed && b.isActiveAndEnabled).ToList();

        internal static void Wake(GameObject go)
        {
            foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>())
                if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
        }

        internal static void Step(Coroutine co)
        {
            if (!co.routine.MoveNext()) { coroutines.Remove(co); return; }
            if (!coroutines.Contains(co)) coroutines.Add(co);
            co.waitUntil = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }

        /// Calls a Unity message: the method of that name on the most derived type, private or not.
        internal static void Send(object target, string method)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, method)] = m;
            }
            m?.Invoke(target, null);
        }

        static void FlushDestroyed()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                Destroy(o);
            }
        }

        /// <summary>
        /// Removal here sends neither OnDisable nor OnDestroy, which Unity sends to destroyed
        /// scripts.
        /// </summary>
        static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) Destroy(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                foreach (Component c in g.components.ToList()) Destroy(c);
                GameObject.all.Remove(g);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is Behaviour b) behaviours.Remove(b);
                coroutines.RemoveAll(co => co.owner == c);
            }
            o.destroyed = true;
        }
    }
}

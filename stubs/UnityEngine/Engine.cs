// Stand-in for the Unity engine's player loop. Not Unity's API: the one part that the host
// (example/) drives. It loads scenes through the host's builder and runs frames of 0.02 s, each one
// fixed step unless time is frozen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Builds scene N; handed in by the host.
        /// </summary>
        public static Action<int> builder;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int pendingLevel = -1, loadedLevel;
        internal static bool building;
        internal static KeyCode key;
        static double now;
        static readonly List<(double due, MonoBehaviour owner, IEnumerator routine, string method)> timers = new();
        static readonly List<(double due, GameObject target)> destroys = new();
        static HashSet<(Collider, Collider)> touching = new();

        /// <summary>
        /// Holds the key down for the next frame only.
        /// </summary>
        public static void Press(KeyCode pressed) => key = pressed;

        public static void Frame()
        {
            now += Time.deltaTime;
            if (pendingLevel >= 0)
            {
                Load();
            }
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // As in Unity, no physics step runs while time is frozen.
            if (Time.timeScale > 0)
            {
                foreach (var b in Live().Where(b => b.started))
                {
                    Send(b, "FixedUpdate");
                }
                Triggers();
            }
            foreach (var b in Live().Where(b => b.started))
            {
                Send(b, "Update");
            }
            foreach (var t in timers.Where(t => t.due <= now + 1e-6).OrderBy(t => t.due).ToList())
            {
                timers.Remove(t);
                if (t.owner.gameObject.destroyed)
                {
                    continue;
                }
                if (t.routine != null)
                {
                    Step(t.owner, t.routine);
                }
                else
                {
                    Send(t.owner, t.method);
                }
            }
            foreach (var d in destroys.Where(d => d.due <= now + 1e-6).ToList())
            {
                destroys.Remove(d);
                Remove(d.target);
            }
            key = KeyCode.None;
        }

        static void Load()
        {
            foreach (var o in objects.Where(o => o.transform.parent == null).ToList())
            {
                Remove(o);
            }
            timers.Clear();
            destroys.Clear();
            touching.Clear();
            loadedLevel = pendingLevel;
            pendingLevel = -1;
            building = true;
            builder(loadedLevel);
            building = false;
            foreach (var b in objects.ToList().SelectMany(o => o.components.OfType<Behaviour>().ToList()))
            {
                Refresh(b);
            }
        }

        static List<Behaviour> Live() => objects.SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.live).ToList();

        /// <summary>
        /// Sends OnTriggerEnter to both objects of each pair of colliders whose boxes begin to overlap.
        /// </summary>
        static void Triggers()
        {
            // Any two enabled colliders on different active objects trigger here, with no
            // Rigidbody or isTrigger needed as Unity requires. Only OnTriggerEnter is sent, never
            // Stay or Exit.
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var overlapping = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (pair.Item1.gameObject != pair.Item2.gameObject && Overlap(pair.Item1, pair.Item2))
                    {
                        overlapping.Add(pair);
                        if (!touching.Contains(pair))
                        {
                            entered.Add(pair);
                        }
                    }
                }
            }
            touching = overlapping;
            foreach (var (a, b) in entered)
            {
                a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter", b));
                b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter", a));
            }
        }

        static bool Overlap(Collider a, Collider b)
        {
            var (centerA, sizeA) = a.box;
            var (centerB, sizeB) = b.box;
            // Boxes are axis-aligned and must overlap strictly. For a 1-wide box at z 0 and
            // another at z 1, this gives 1*2 < 2, which is false, so faces that just touch do not
            // count.
            return Math.Abs(centerA.x - centerB.x) * 2 < sizeA.x + sizeB.x
                && Math.Abs(centerA.y - centerB.y) * 2 < sizeA.y + sizeB.y
                && Math.Abs(centerA.z - centerB.z) * 2 < sizeA.z + sizeB.z;
        }

        /// <summary>
        /// Brings a behaviour's Awake, OnEnable and OnDisable up to date with its object's state.
        /// </summary>
        internal static void Refresh(Behaviour b)
        {
            bool present = !building && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
            if (present && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            bool on = present && b.enabled && b.gameObject.activeInHierarchy;
            if (on != b.live)
            {
                b.live = on;
                Send(b, on ? "OnEnable" : "OnDisable");
            }
        }

        internal static void RefreshAll(GameObject o)
        {
            foreach (var b in o.components.OfType<Behaviour>().ToList())
            {
                Refresh(b);
            }
            foreach (var child in o.transform.children.ToList())
            {
                RefreshAll(child.gameObject);
            }
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                {
                    // A routine started from Start, FixedUpdate, Update or a trigger that yields
                    // null is due now, so it resumes in this frame's timer pass, unlike Unity,
                    // which waits a frame. Once resumed by the timers, it waits for the next
                    // frame.
                    timers.Add((now + ((routine.Current as WaitForSeconds)?.seconds ?? 0), owner, routine, null));
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        internal static void Schedule(MonoBehaviour owner, string method, float seconds) => timers.Add((now + seconds, owner, null, method));

        internal static void Destroy(GameObject target, float seconds) => destroys.Add((now + seconds, target));

        static void Remove(GameObject o)
        {
            if (o.destroyed)
            {
                return;
            }
            o.destroyed = true;
            foreach (var child in o.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            // Detaching refreshes the object, which sends OnDisable now that it is destroyed.
            o.transform.SetParent(null);
            objects.Remove(o);
        }

        /// <summary>
        /// Calls a message such as Update, public or private, and logs what it throws, as Unity does.
        /// </summary>
        static void Send(Component c, string message, params object[] args)
        {
            var method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}

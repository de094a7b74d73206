// Stand-in for Unity's player loop. Frame, Clear and Load are the host's calls (stand-in only).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's player loop. Each Frame advances time, sends Start to scripts that have not
    /// started, then Update, and then resumes coroutines; Load sets serialized fields by
    /// reflection. Unlike Unity, FixedUpdate and LateUpdate are never sent.
    /// </summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int frame;
        }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly object gate = new object();
        static readonly List<Routine> routines = new List<Routine>();

        /// <summary>Runs one frame: Start for new scripts, Update for every enabled script of an active object, then the coroutines.</summary>
        public static void Frame(float deltaTime)
        {
            lock (gate)
            {
                Time.Advance(deltaTime);
                foreach (string message in new[] { "Start", "Update" })
                {
                    foreach (GameObject go in GameObject.all.ToArray())
                    {
                        foreach (Component component in go.components.ToArray())
                        {
                            Behaviour behaviour = component as Behaviour;
                            if (behaviour == null || !go.activeSelf || !behaviour.enabled || !behaviour.awake || behaviour.destroyed
                                || (message == "Start") == behaviour.started)
                            {
                                continue;
                            }
                            behaviour.started = true;
                            Send(behaviour, message);
                        }
                    }
                }
                foreach (Routine routine in routines.ToArray())
                {
                    if (routines.Contains(routine) && routine.frame != Time.frameCount && Time.time >= routine.resumeAt)
                    {
                        Step(routine);
                    }
                }
            }
        }

        /// <summary>Destroys every object and coroutine, for a new scene.</summary>
        public static void Clear()
        {
            lock (gate)
            {
                foreach (GameObject go in GameObject.all.ToArray())
                {
                    Object.Destroy(go);
                }
                routines.Clear();
            }
        }

        /// <summary>Sets a serialized field, whatever its access, as Unity's scene loader does.</summary>
        public static void Load(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Members);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            lock (gate)
            {
                Routine routine = new Routine { owner = owner, body = body };
                routines.Add(routine);
                Step(routine);
            }
        }

        internal static void Stop(IEnumerator body)
        {
            lock (gate)
            {
                routines.RemoveAll(r => r.body == body);
            }
        }

        internal static void Stop(Component owner)
        {
            lock (gate)
            {
                routines.RemoveAll(r => r.owner == (object)owner);
            }
        }

        static void Step(Routine routine)
        {
            routine.frame = Time.frameCount;
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                more = false;
            }
            // Only WaitForSeconds delays a coroutine here; any other yield, including a nested
            // coroutine, resumes on the next frame, whereas Unity waits for a yielded coroutine to
            // finish.
            WaitForSeconds wait = more ? routine.body.Current as WaitForSeconds : null;
            routine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
            if (!more)
            {
                routines.Remove(routine);
            }
        }

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Members))
                {
                    if (m.Name == name && m.GetParameters().Length == parameters)
                    {
                        return m;
                    }
                }
            }
            return null;
        }

        internal static void Send(Component component, string message)
        {
            MethodInfo m = Find(component.GetType(), message, 0);
            if (m != null)
            {
                Invoke(component, m, null);
            }
        }

        /// <summary>An exception in a message is logged and the frame goes on, as in Unity.</summary>
        internal static void Invoke(Component component, MethodInfo m, object value)
        {
            try
            {
                m.Invoke(component, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.ToString());
            }
        }
    }
}

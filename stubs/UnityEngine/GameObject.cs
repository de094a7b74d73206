// Stand-in for Unity's GameObject: components, activation, Find and SendMessage.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's GameObject with a flat list of objects and their components. It sends
    /// Awake, OnEnable, OnDisable and OnDestroy as components are added, activated, disabled or
    /// destroyed.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        /// <summary>Awake runs when the component is added to an active object, else on its first activation.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (active)
            {
                Wake(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (!component.destroyed && component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        /// <summary>
        /// With no parent or children here, deactivating an object affects only its own components.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value || destroyed)
            {
                return;
            }
            active = value;
            foreach (Component component in components.ToArray())
            {
                if (value)
                {
                    Wake(component);
                }
                else
                {
                    Engine.Stop(component);
                    Disable(component as Behaviour);
                }
            }
        }

        /// <summary>Finds an active object by name.</summary>
        public static GameObject Find(string name)
        {
            // Only a plain name matches; Unity's Find also accepts a slash-separated path into the
            // hierarchy.
            return all.Find(g => g.active && g.name == name);
        }

        /// <summary>Calls the named method, whatever its access, on every script of the object.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MethodInfo m = Engine.Find(component.GetType(), methodName, 1);
                if (m != null)
                {
                    received = true;
                    Engine.Invoke(component, m, value);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal void Wake(Component component)
        {
            if (!component.awake)
            {
                component.awake = true;
                Engine.Send(component, "Awake");
            }
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null && active && !component.destroyed && behaviour.enabled && !behaviour.notified)
            {
                behaviour.notified = true;
                Engine.Send(component, "OnEnable");
            }
        }

        internal static void Disable(Behaviour behaviour)
        {
            if (behaviour != null && behaviour.notified)
            {
                behaviour.notified = false;
                Engine.Send(behaviour, "OnDisable");
            }
        }

        internal void DestroyComponent(Component component)
        {
            Engine.Stop(component);
            Disable(component as Behaviour);
            if (component.awake)
            {
                Engine.Send(component, "OnDestroy");
            }
            component.destroyed = true;
            components.Remove(component);
        }

        internal void DestroyAll()
        {
            foreach (Component component in components.ToArray())
            {
                DestroyComponent(component);
            }
            destroyed = true;
            all.Remove(this);
        }
    }
}

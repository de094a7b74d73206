// Stand-in for Unity's Component, Transform and Behaviour.
namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's Component, Transform and Behaviour; unlike Unity's, this Transform holds
    /// only a position, with no rotation, scale or parent.
    /// </summary>
    public class Component : Object
    {
        internal bool awake;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool notified;

        /// <summary>Enabling or disabling an awake script of an active object calls OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                if (!value)
                {
                    GameObject.Disable(this);
                }
                else if (awake && gameObject.activeSelf)
                {
                    gameObject.Wake(this);
                }
            }
        }
    }
}

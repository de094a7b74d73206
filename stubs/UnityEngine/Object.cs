// Stand-in for Unity's UnityEngine.Object: only the members the game's scripts call.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>As in Unity, a destroyed object compares equal to null and reads as false.</summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
            {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Destroys at once (Unity waits for the end of the frame).</summary>
        public static void Destroy(Object o)
        {
            if (!o)
            {
                return;
            }
            GameObject go = o as GameObject;
            if (go != null)
            {
                go.DestroyAll();
            }
            else
            {
                ((Component)o).gameObject.DestroyComponent((Component)o);
            }
        }

        public static void DontDestroyOnLoad(Object o)
        {
        }
    }
}

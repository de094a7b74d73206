// Stand-ins for the Unity components and assets the game's scripts use.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last sent to CrossFade (stand-in only: there is no animation).</summary>
        public string state { get; private set; }

        public void CrossFade(string stateName, float transitionDuration)
        {
            state = stateName;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }
}

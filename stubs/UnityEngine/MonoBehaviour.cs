// Stand-in for Unity's MonoBehaviour: coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield now; the engine resumes it in later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Start(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.Stop(routine);
        }
    }
}

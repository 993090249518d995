// Stand-in for Unity's MonoBehaviour: the host calls its messages (Awake, OnEnable, Start, Update, ...) by name.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool isAwake, isLive, isStarted;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineHost.StopCoroutine(this, routine);
        }
    }
}

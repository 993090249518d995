// Stand-in for Unity's WaitForSecondsRealtime: a coroutine yields it to wait that many seconds of real time.
namespace UnityEngine
{
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

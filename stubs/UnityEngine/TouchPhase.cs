// Stand-in for Unity's TouchPhase: the host's touches last one frame, so they only begin.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }
}

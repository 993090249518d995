// Stand-in for Unity's TextAnchor: where a TextMesh's text sits.
namespace UnityEngine
{
    public enum TextAnchor
    {
        MiddleCenter
    }
}

// Stand-in for Unity's KeyCode: the keys that the game reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D
    }
}

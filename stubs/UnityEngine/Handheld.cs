// Stand-in for Unity's Handheld: there is no device, so a vibration is a line of output.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Handheld: vibrate");
        }
    }
}

// Stand-in for Unity's Screen: a portrait phone screen of 1080 x 1920 pixels.
namespace UnityEngine
{
    public static class Screen
    {
        public const int width = 1080;
        public const int height = 1920;
    }
}

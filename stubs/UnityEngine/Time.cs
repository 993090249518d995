// Stand-in for Unity's Time: the host runs frames of 1/60 s, and nothing scales them.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return EngineHost.FrameSeconds; } }
        public static float unscaledDeltaTime { get { return EngineHost.FrameSeconds; } }
        public static float time { get { return (float)EngineHost.elapsed; } }
    }
}

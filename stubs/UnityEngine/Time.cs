// Stand-in for Unity's Time, Screen and Random: fixed frame step, screen set by EngineDriver.Reset, seeded random.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get { return EngineDriver.FrameTime; } }
        public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.loadTime); } }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static float dpi { get; internal set; } = 96;
    }

    public static class Random
    {
        internal static System.Random rng = new System.Random(1);

        /// <summary>An int in [min, max): the top is excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float value { get { return (float)rng.NextDouble(); } }
    }
}

// Part of the UnityEngine stand-in: a shared pseudo-random source.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random sRandom = new System.Random();

        public static void InitState(int seed)
        {
            sRandom = new System.Random(seed);
        }

        // In [0, 1].
        public static float value { get { return (float)sRandom.NextDouble(); } }

        // In [min, max].
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // In [min, max) and min when max <= min.
        public static int Range(int min, int max)
        {
            return max > min ? sRandom.Next(min, max) : min;
        }
    }
}

// Stand-in for Unity's Random (UnityEngine): seedable, Range(int,int) max-exclusive, Range(float,float) inclusive, value.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();

        public static void InitState(int seed) { s_Random = new System.Random(seed); }

        // Max-exclusive; with min > max the range runs the other way (max exclusive, min inclusive).
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            if (min < max) return s_Random.Next(min, max);
            return max + 1 + s_Random.Next(0, min - max);
        }

        // Both ends inclusive.
        public static float Range(float min, float max)
        {
            float t = s_Random.Next(0, 16777217) / 16777216f;
            return min + (max - min) * t;
        }

        public static float value { get { return Range(0f, 1f); } }
    }
}

// Stand-in for Unity's math (engine stand-in; no Unity code): Random (seeded, so runs are reproducible).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Rng = new System.Random(12345);

        // Uniform in [0, 1], both ends included as in Unity.
        public static float value
        {
            get { return (float)(s_Rng.Next(0x1000001) / (double)0x1000000); }
        }

        // Max is excluded; min == max gives min; reversed bounds give a value in (max, min].
        public static int Range(int min, int max)
        {
            if (min < max)
                return min + s_Rng.Next(max - min);
            if (min > max)
                return min - s_Rng.Next(min - max);
            return min;
        }

        // Both ends included; reversed bounds are fine.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (p.sqrMagnitude <= 1f)
                        return p;
                }
            }
        }
    }
}

// Stand-in for Unity's UnityEngine.Random (seeded System.Random; fixed seed 0 until InitState).
namespace UnityEngine
{
    /// <summary>Seeded random numbers; runs repeat unless InitState reseeds.</summary>
    public static class Random
    {
        private static System.Random mRandom = new System.Random(0);

        /// <summary>Restarts the sequence from seed.</summary>
        public static void InitState(int seed)
        {
            mRandom = new System.Random(seed);
        }

        /// <summary>An int in [min, max); min when max &lt;= min.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : mRandom.Next(min, max);
        }

        /// <summary>A float in [min, max], both ends included.</summary>
        public static float Range(float min, float max)
        {
            double t = mRandom.Next() / (double)(int.MaxValue - 1);
            return (float)(min + (max - min) * t);
        }
    }
}

// Stand-in for Unity's UnityEngine.Random (maths), written for this project.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A seeded pseudo-random generator shared by the whole game. <see cref="InitState"/> restarts
    /// the sequence, so the same seed gives the same numbers.
    /// </summary>
    public static class Random
    {
        private static readonly object s_Lock = new object();
        private static System.Random s_Rng = new System.Random();

        /// <summary>Restarts the sequence from <paramref name="seed"/>.</summary>
        public static void InitState(int seed)
        {
            lock (s_Lock) s_Rng = new System.Random(seed);
        }

        // Uniform in [0, 1], both ends included.
        private static float Next01()
        {
            const int steps = 1 << 24;
            lock (s_Lock) return s_Rng.Next(0, steps + 1) / (float)steps;
        }

        /// <summary>A float in [minInclusive, maxInclusive].</summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * Next01();
        }

        /// <summary>An int in [minInclusive, maxExclusive); when max &lt; min, one in (max, min]; min when equal.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            lock (s_Lock)
            {
                if (minInclusive < maxExclusive)
                    return (int)(minInclusive + (long)(s_Rng.NextDouble() * ((long)maxExclusive - minInclusive)));
                return (int)(minInclusive - (long)(s_Rng.NextDouble() * ((long)minInclusive - maxExclusive)));
            }
        }

        /// <summary>A point on the surface of the sphere of radius 1.</summary>
        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    float sq = p.sqrMagnitude;
                    if (sq <= 1f && sq > 1e-6f) return p / (float)Math.Sqrt(sq);
                }
            }
        }
    }
}

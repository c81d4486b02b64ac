/*
 * Shared random source seeded with 0, so the noise sequence repeats from the start and after each
 * Reset().
 */
using System;
namespace cytevan.game.world
{
    internal static class StratRnd
    {
        /// <summary>
        /// Uniform value from minVal up to but excluding maxVal, since NextDouble returns values in
        /// [0, 1).
        /// </summary>
        static public double nextDouble(double minVal, double maxVal)
        {
            return minVal + (maxVal - minVal) * rnd.NextDouble();
        }

        public static void Reset()
        {
            rnd = new Random(0);
        }

        public static Random rnd = new Random(0);
    }
}

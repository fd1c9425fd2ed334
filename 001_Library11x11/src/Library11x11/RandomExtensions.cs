using System;

namespace Library11x11
{
    internal static class RandomExtensions
    {
        /// <summary>
        /// One draw of the given Random, in [0, 1). 24 random bits fit a float exactly, so the
        /// result never rounds up to 1.
        /// </summary>
        public static float NextFloat(this Random random)
        {
            return random.Next(1 << 24) / (float)(1 << 24);
        }
    }
}

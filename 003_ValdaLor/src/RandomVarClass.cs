using System;
using Microsoft.Xna.Framework;

namespace ValdaLor
{
    /// <summary>
    /// One random source for the engine and the games, safe to call from the level-loading
    /// thread.
    /// </summary>
    public static class RandomVarClass
    {
        private static Random random = new Random();

        /// <summary>
        /// From min up to, but not including, max; min when they are equal.
        /// </summary>
        public static int GetRandomInt(int min, int max)
        {
            lock (random)
            {
                return random.Next(min, max);
            }
        }

        /// <summary>
        /// From 0 up to 1.
        /// </summary>
        public static float GetRandomFloat()
        {
            lock (random)
            {
                return (float)random.NextDouble();
            }
        }

        /// <summary>
        /// Each coordinate between the same coordinates of min and max.
        /// </summary>
        public static Vector3 GetRandomVector3(Vector3 min, Vector3 max)
        {
            return new Vector3(MathHelper.Lerp(min.X, max.X, GetRandomFloat()),
                MathHelper.Lerp(min.Y, max.Y, GetRandomFloat()),
                MathHelper.Lerp(min.Z, max.Z, GetRandomFloat()));
        }
    }
}

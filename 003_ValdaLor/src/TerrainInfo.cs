using System;
using Microsoft.Xna.Framework;

namespace ValdaLor.Utilities
{
    /// <summary>
    /// Height queries on the terrain built last. Each Terrain registers its height field here when
    /// it is built.
    /// </summary>
    public static class TerrainInfo
    {
        /// <summary>
        /// Heights per height-map pixel, [x, z]; pixel (x, z) lies at world (x, z). Null until a
        /// terrain is built.
        /// </summary>
        internal static float[,] heights;

        /// <summary>
        /// Returns the terrain height at the world position (x, z), interpolated between the four
        /// nearest height-map points. Without a terrain, or outside it, the height is 0.
        /// </summary>
        public static float GetHeightAt(float x, float z)
        {
            if (heights == null)
                return 0;

            int x0 = (int)Math.Floor(x);
            int z0 = (int)Math.Floor(z);
            if (x0 < 0 || z0 < 0 || x0 >= heights.GetLength(0) - 1 || z0 >= heights.GetLength(1) - 1)
                return 0;

            float fx = x - x0;
            float fz = z - z0;
            float top = MathHelper.Lerp(heights[x0, z0], heights[x0 + 1, z0], fx);
            float bottom = MathHelper.Lerp(heights[x0, z0 + 1], heights[x0 + 1, z0 + 1], fx);
            return MathHelper.Lerp(top, bottom, fz);
        }
    }
}

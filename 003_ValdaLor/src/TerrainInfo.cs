using System;

namespace ValdaLor.Utilities
{
    /// <summary>
    /// Height queries on the terrain built last. Each Terrain registers itself here when it is
    /// built.
    /// </summary>
    public static class TerrainInfo
    {
        /// <summary>
        /// The terrain built last; null until one is built.
        /// </summary>
        internal static Terrain terrain;

        /// <summary>
        /// Returns the height of the terrain built last at the world position (x, z). Without a
        /// terrain, or outside it, the height is 0.
        /// </summary>
        public static float GetHeightAt(float x, float z)
        {
            if (terrain == null)
                return 0;
            return terrain.GetHeightAt(x, z);
        }
    }
}

using System;
using Microsoft.Xna.Framework;

namespace ValdaLor
{
    /// <summary>
    /// Angle helpers.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// The same angle between -Pi and Pi.
        /// </summary>
        public static float WrapAngle(float radians)
        {
            return MathHelper.WrapAngle(radians);
        }
    }
}

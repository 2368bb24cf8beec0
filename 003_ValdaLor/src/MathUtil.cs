using System;
using Microsoft.Xna.Framework;

namespace ValdaLor
{
    /// <summary>
    /// Vector helpers for movements.
    /// </summary>
    public static class MathUtil
    {
        /// <summary>
        /// The position step units from position toward target.
        /// </summary>
        public static Vector3 NewPositionInDirection(Vector3 position, Vector3 target, float step)
        {
            Vector3 direction = target - position;
            if (direction != Vector3.Zero)
            {
                direction.Normalize();
            }
            return position + direction * step;
        }

        /// <summary>
        /// The point distance units along the line from start to end.
        /// </summary>
        public static Vector3 NewPositionOnLine(Vector3 start, Vector3 end, float distance)
        {
            return NewPositionInDirection(start, end, distance);
        }
    }
}

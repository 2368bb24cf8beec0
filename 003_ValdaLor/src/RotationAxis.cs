using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for RotationAxis.
    /// </summary>
    public enum RotationAxis
    {
        /// <summary>
        /// The values 0, 1 and 2 follow the X, Y, Z order.
        /// </summary>
        AxisX,
        AxisY,
        AxisZ
    }
}

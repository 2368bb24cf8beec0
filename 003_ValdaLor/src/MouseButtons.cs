using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for MouseButtons
    /// </summary>
    public enum MouseButtons
    {
        /// <summary>
        /// Values run from 0 to 4 in this order, so X1 is 3 and X2 is 4.
        /// </summary>
        Left,
        Right,
        Middle,
        X1,
        X2
    }
}

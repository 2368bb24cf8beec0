/*
 * Names nine text alignment positions.
 */
using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for TextAlignment
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>
        /// Top is zero, so a default TextAlignment is Top.
        /// </summary>
        Top,
        Left,
        Middle,
        Right,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight

    }
}

using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for alignment to the menu
    /// </summary>
    public enum MenuAlignment
    {
        /// <summary>
        /// TopLeft is zero, so an unset MenuAlignment field defaults to it.
        /// </summary>
        TopLeft,
        Center
    }
}

using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum Window State
    /// </summary>
    public enum WindowState 
    {
        /// <summary>
        /// Starting is zero, so a new window state begins at Starting.
        /// </summary>
        Starting,
        Active,
        Ending,
        Inactive
    }
}

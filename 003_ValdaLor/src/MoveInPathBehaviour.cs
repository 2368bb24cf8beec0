using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for MoveInPath Behavior
    /// </summary>
    public enum MoveInPathBehaviour
    {
        /// <summary>
        /// Chase is zero, so an unset behaviour field defaults to Chase.
        /// </summary>
        Chase,
        RunAway
    }
}

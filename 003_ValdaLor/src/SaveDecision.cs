using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for SaveDecision
    /// </summary>
    public enum SaveDecision
    {
        /// <summary>
        /// Pending is zero, so a new save decision starts as Pending.
        /// </summary>
        Pending,
        Taken,
        SaveAndExit = Taken,
        Yes = Taken
    }
}

using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for ProfileDecisionState
    /// </summary>
    public enum ProfileDecisionState
    {
        /// <summary>
        /// Pending is zero, so a new decision state starts as Pending.
        /// </summary>
        Pending,
        Taken
    }
}

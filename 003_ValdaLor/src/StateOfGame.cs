using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for StateOfGame
    /// </summary>
    public enum StateOfGame
    {
        /// <summary>
        /// None is zero, so a fresh game state is None before Start.
        /// </summary>
        None,
        Start,
        Run,
        End,
        Paused
    }
}

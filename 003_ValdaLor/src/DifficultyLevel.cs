using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for the difficulty of the levels
    /// </summary>
    public enum DifficultyLevel
    {
        /// <summary>
        /// The tiers count from zero in the order of the difficulty combo; every tier has more
        /// than one name, and Easy is zero, so an unset difficulty is Easy.
        /// </summary>
        Easy = 0,
        OneStar = 0,
        Normal = 1,
        Medium = 1,
        Intermediate = 1,
        TwoStar = 1,
        Hard = 2,
        ThreeStar = 2
    }
}

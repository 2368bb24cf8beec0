using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for SoundStatus
    /// </summary>
    public enum SoundStatus
    {
        /// <summary>
        /// On is zero, so an unset sound status counts as On.
        /// </summary>
        On,
        Off
    }
}

using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for Trigger Job, On or Off
    /// </summary>
    public enum TriggerJob
    {
        /// <summary>
        /// On is zero, so an unset trigger job defaults to On.
        /// </summary>
        On,
        Off
    }
}

using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for music to MusicManager
    /// </summary>
    public enum Music
    {
        /// <summary>
        /// This is the only member, value zero, so every default Music is Background.
        /// </summary>
        Background
    }
}

using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for music to MusicManager
    /// </summary>
    public enum Music
    {
        /// <summary>
        /// Background is zero, so every default Music is Background; the other names are the
        /// same background track.
        /// </summary>
        Background,
        BackGround = Background,
        BackGroundSound = Background,
        Intro = Background
    }
}

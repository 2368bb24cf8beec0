using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for ProfileState
    /// </summary>
    public enum ProfileState
    {
        /// <summary>
        /// None is zero, so an unset profile state reads as None.
        /// </summary>
        None,
        SingnedIn
    }
}

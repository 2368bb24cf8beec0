using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for StorageState
    /// </summary>
    public enum StorageState
    {
        /// <summary>
        /// None is zero, so storage state is None until Selected is set.
        /// </summary>
        None,
        Selected,
        Unplugged
    }
}

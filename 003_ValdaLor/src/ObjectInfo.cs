using System;
using System.Collections.Generic;

namespace ValdaLor
{
    /// <summary>
    /// ObjectInfo Structure including the Properties of Game Object.
    /// Type and parent screen collections.
    /// </summary>
    internal struct ObjectInfo
    {
        internal Type Type;
        /// <summary>
        /// As a struct field this list is null until assigned, and copies of the struct share the
        /// same list.
        /// </summary>
        internal List<GameScreen> ParentScreens;

    }
}

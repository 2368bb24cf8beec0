using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for RenderMode for Object picking.
    /// </summary> 
    public enum RenderMode
    {
        /// <summary>
        /// Picking is zero, so an unset field defaults to Picking rather than Scene.
        /// </summary>
        Picking,
        Scene
    }
}

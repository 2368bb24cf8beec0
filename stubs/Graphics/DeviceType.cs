// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.DeviceType, which XNA 4.0 and
// MonoGame dropped.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Kind of graphics device a format check is made for.
    /// </summary>
    public enum DeviceType
    {
        Hardware
    }
}

// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SaveStateMode, which XNA 4.0 and
// MonoGame dropped (SpriteBatch no longer saves device state).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Whether SpriteBatch saves the device state at Begin and restores it at End.
    /// </summary>
    public enum SaveStateMode
    {
        None
    }
}

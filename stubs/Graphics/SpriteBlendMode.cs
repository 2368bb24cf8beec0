// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SpriteBlendMode, which XNA 4.0 and
// MonoGame replaced by BlendState.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// How SpriteBatch blends sprites with what is drawn.
    /// </summary>
    public enum SpriteBlendMode
    {
        AlphaBlend
    }
}

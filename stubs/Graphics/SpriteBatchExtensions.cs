// Stands in for XNA 3.1's SpriteBatch.Begin(SpriteBlendMode, SpriteSortMode, SaveStateMode),
// which XNA 4.0 and MonoGame lack; it hands on to MonoGame's Begin.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public static class SpriteBatchExtensions
    {
        extension(SpriteBatch spriteBatch)
        {
            /// <summary>
            /// Begins with the sort mode. 3.1's AlphaBlend blends by source alpha, as
            /// BlendState.NonPremultiplied does, so a color's alpha fades a sprite; no state is saved.
            /// </summary>
            public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
            {
                spriteBatch.Begin(sortMode, BlendState.NonPremultiplied);
            }
        }
    }
}

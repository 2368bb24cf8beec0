// Stands in for BasicPaletteEffect of the Xclna animation library (Xclna.Xna.Animation), which no
// package registry serves. MonoGame's SkinnedEffect does its work.
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Xclna.Xna.Animation
{
    /// <summary>
    /// The skinned, lit effect on the parts of an animated model. A model built with MonoGame's
    /// SkinnedEffect loads its parts as this effect (see BasicPaletteEffectReader).
    /// </summary>
    public sealed class BasicPaletteEffect : SkinnedEffect
    {
        public BasicPaletteEffect(GraphicsDevice device)
            : base(device)
        {
        }
    }
}

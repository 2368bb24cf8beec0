// Stands in for XNA 3.1's Effect.Begin/End, Effect.Clone(GraphicsDevice) and EffectPass.Begin/End,
// which XNA 4.0 and MonoGame lack; they hand on to MonoGame's Clone and Apply.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public static class EffectExtensions
    {
        extension(Effect effect)
        {
            /// <summary>
            /// Nothing to do: each pass is applied by its own Begin.
            /// </summary>
            public void Begin()
            {
            }

            public void End()
            {
            }

            /// <summary>
            /// A copy of the effect on its own device.
            /// </summary>
            public Effect Clone(GraphicsDevice device)
            {
                return effect.Clone();
            }
        }

        extension(EffectPass pass)
        {
            /// <summary>
            /// Applies the pass to the device for the draws that follow.
            /// </summary>
            public void Begin()
            {
                pass.Apply();
            }

            public void End()
            {
            }
        }
    }
}

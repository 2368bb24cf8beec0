// Stands in for the content reader of the Xclna animation library (Xclna.Xna.Animation.Content) that
// loads an animated model's part effects, which no package registry serves.
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Xclna.Xna.Animation.Content
{
    /// <summary>
    /// Reads the parts' SkinnedEffect of a model as BasicPaletteEffect, with the same data as
    /// MonoGame's own reader. It is known to the content managers as soon as this library is loaded.
    /// </summary>
    public class BasicPaletteEffectReader : ContentTypeReader<BasicPaletteEffect>
    {
        /// <summary>
        /// Hands this reader to MonoGame for the SkinnedEffect of models. MonoGame forgets it when a
        /// game is disposed, so a process that runs one game after another registers it again.
        /// </summary>
        [ModuleInitializer]
        public static void Register()
        {
            ContentTypeReaderManager.AddTypeCreator("Microsoft.Xna.Framework.Content.SkinnedEffectReader",
                () => new BasicPaletteEffectReader());
        }

        protected override BasicPaletteEffect Read(ContentReader input, BasicPaletteEffect existingInstance)
        {
            IGraphicsDeviceService graphics = (IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            BasicPaletteEffect effect = new BasicPaletteEffect(graphics.GraphicsDevice);
            effect.Texture = input.ReadExternalReference<Texture>() as Texture2D;
            effect.WeightsPerVertex = input.ReadInt32();
            effect.DiffuseColor = input.ReadVector3();
            effect.EmissiveColor = input.ReadVector3();
            effect.SpecularColor = input.ReadVector3();
            effect.SpecularPower = input.ReadSingle();
            effect.Alpha = input.ReadSingle();
            return effect;
        }
    }
}

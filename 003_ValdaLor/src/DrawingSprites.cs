using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// Holds a texture and the name of a FontManager font for sprite drawing on its screen. The
    /// font is kept by name only, so a name that is not registered yet does no harm.
    /// </summary>
    public class DrawingSprites : Component
    {
        private string fontName;
        private Texture2D texture;

        #region Accessors

        public string FontName
        {
            get { return fontName; }
            set { fontName = value; }
        }

        public Texture2D Texture
        {
            get { return texture; }
            set { texture = value; }
        }

        #endregion Accessors

        public DrawingSprites()
        {
        }

        public DrawingSprites(ref Texture2D texture, GameScreen parent)
            : base(parent)
        {
            this.texture = texture;
        }

        /// <summary>
        /// Draws the texture, when there is one, at the top left of the safe area while the engine
        /// shows drawing sprites.
        /// </summary>
        public override void Draw()
        {
            if (texture != null && Engine.DrawingSpriteVisible)
            {
                Engine.SpriteBatch.Draw(texture, new Vector2(Engine.SafeArea.X, Engine.SafeArea.Y), Color.White);
            }
        }
    }
}

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// A full-screen text page: a background with a heading, a body text and a footer. It is
    /// drawn while its screen is visible; the level manager leaves the page on Enter.
    /// </summary>
    public class DrawingScreen : Component
    {
        private Texture2D background;
        private SpriteFont font;
        private SpriteFont headingFont;
        private string heading = string.Empty;
        private string text = string.Empty;
        private string footer = string.Empty;
        private Color bodyColor = Color.White;
        private Color headingColor = Color.White;
        private bool selectionEnabled;
        private Texture2D buttonTexture_A;

        #region Accessors

        public Color BodyColor
        {
            get { return bodyColor; }
            set { bodyColor = value; }
        }

        public Color HeadingColor
        {
            get { return headingColor; }
            set { headingColor = value; }
        }

        /// <summary>
        /// Shows the A button with "Continue" at the foot of the page.
        /// </summary>
        public bool SelectionEnabled
        {
            get { return selectionEnabled; }
            set { selectionEnabled = value; }
        }

        #endregion Accessors

        public DrawingScreen(ref Texture2D background, ref SpriteFont font, GameScreen parent)
            : base(parent)
        {
            this.background = background;
            this.font = font;
            headingFont = font;
            buttonTexture_A = Engine.Content.Load<Texture2D>("Content/Buttons/A");
        }

        /// <summary>
        /// A page holds one heading, one text and one footer; adding one again replaces it, so a
        /// message added on every frame is shown once.
        /// </summary>
        public void AddHeading(string heading)
        {
            this.heading = heading;
        }

        public void AddHeading(string heading, SpriteFont font)
        {
            this.heading = heading;
            headingFont = font;
        }

        public void AddText(string text)
        {
            this.text = text;
        }

        public void AddFooter(string footer)
        {
            this.footer = footer;
        }

        /// <summary>
        /// Draws into the SpriteBatch the engine has begun.
        /// </summary>
        public override void Draw()
        {
            Viewport viewport = Engine.GraphicsDevice.Viewport;
            Engine.SpriteBatch.Draw(background, new Rectangle(0, 0, viewport.Width, viewport.Height), Color.White);
            Engine.SpriteBatch.DrawString(headingFont, heading, new Vector2(Engine.SafeArea.X + 100, Engine.SafeArea.Y + 60),
                headingColor, 0.0f, Vector2.Zero, 1.5f, SpriteEffects.None, 0.0f);
            Engine.SpriteBatch.DrawString(font, text, new Vector2(Engine.SafeArea.X + 100, Engine.SafeArea.Y + 180), bodyColor);
            Engine.SpriteBatch.DrawString(font, footer, new Vector2(Engine.SafeArea.X + 100, Engine.SafeArea.Bottom - 160), bodyColor);
            if (selectionEnabled)
            {
                Engine.SpriteBatch.Draw(buttonTexture_A, new Rectangle(viewport.Width / 2, viewport.Height - 120, 40, 40), Color.White);
                Engine.SpriteBatch.DrawString(font, "Continue", new Vector2(viewport.Width / 2 + 55, viewport.Height - 125), Color.White);
            }
        }
    }
}

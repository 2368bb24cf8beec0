using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// A message box: the background texture centred on the screen with the message on it. With
    /// the time counter it closes itself after the given seconds.
    /// </summary>
    public class Dialog : Component
    {
        private string message;
        private Color color;
        private Texture2D background;
        private Vector2 textPosition;
        private int seconds;
        private float elapsedSeconds;
        private TextAlignment textAlign;
        private bool useTimeCounter;
        private bool showHelp;

        #region Accessors

        /// <summary>
        /// Left and Right alignments put the text at that side of the box, the others centre it;
        /// textPosition is added to the result.
        /// </summary>
        public TextAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; }
        }

        public bool UseTimeCounter
        {
            get { return useTimeCounter; }
            set { useTimeCounter = value; }
        }

        /// <summary>
        /// Shows "Press A to close" under the message.
        /// </summary>
        public bool ShowHelp
        {
            get { return showHelp; }
            set { showHelp = value; }
        }

        #endregion Accessors

        public Dialog(string message, Color color, ref Texture2D background, Vector2 textPosition, int seconds, GameScreen parent)
            : base(parent)
        {
            this.message = message;
            this.color = color;
            this.background = background;
            this.textPosition = textPosition;
            this.seconds = seconds;
        }

        /// <summary>
        /// Counts the seconds while shown and hides the dialog when they are over; Enter closes it
        /// at once.
        /// </summary>
        public override void Update()
        {
            if (!Visible)
                return;
            if (useTimeCounter && Engine.GameTime != null)
            {
                elapsedSeconds += (float)Engine.GameTime.ElapsedGameTime.TotalSeconds;
                if (elapsedSeconds >= seconds)
                {
                    elapsedSeconds = 0;
                    Visible = false;
                }
            }
            if (showHelp && Engine.TriggerState == TriggerStates.EnterReleased)
            {
                Visible = false;
            }
        }

        public override void Draw()
        {
            SpriteFont font = Engine.Services.GetService<FontManager>().GetFont();
            Viewport viewport = Engine.GraphicsDevice.Viewport;
            Rectangle box = new Rectangle((viewport.Width - background.Width) / 2, (viewport.Height - background.Height) / 2,
                background.Width, background.Height);
            Vector2 size = font.MeasureString(message);
            Vector2 position = new Vector2(box.X + (box.Width - size.X) / 2, box.Y + (box.Height - size.Y) / 2);
            if (textAlign == TextAlignment.Left || textAlign == TextAlignment.TopLeft || textAlign == TextAlignment.BottomLeft)
                position.X = box.X;
            else if (textAlign == TextAlignment.Right || textAlign == TextAlignment.TopRight || textAlign == TextAlignment.BottomRight)
                position.X = box.Right - size.X;
            Engine.SpriteBatch.Draw(background, box, Color.White);
            Engine.SpriteBatch.DrawString(font, message, position + textPosition, color);
            if (showHelp)
            {
                Engine.SpriteBatch.DrawString(font, "Press A to close", new Vector2(box.X + 20, box.Bottom - 40), color);
            }
        }
    }
}

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// A text box over a texture, shown while DisplayHelpWindow is true. A dynamic window slides
    /// in from the left edge; with the time counter the window hides itself after ExitCountDown
    /// seconds.
    /// </summary>
    public class HelpWindow : Component
    {
        private Texture2D windowTexture;
        private SpriteFont font;
        private Vector2 windowPosition;
        private Rectangle windowSize;
        private string windowText = string.Empty;
        private Vector2 textPosition;
        private Color textColor = Color.White;
        private Color shadowColor = Color.White;
        private float textXOffset;
        private float textYOffset;
        private bool dynamic;
        private float speed = 10f;
        private float slideOffset;
        private bool displayHelpWindow;
        private bool useTimeCounter;
        private float exitCountDown;
        private float shownSeconds;

        #region Accessors

        /// <summary>
        /// Where the window is drawn, at the size of its texture, while no WindowSize is set.
        /// </summary>
        public Vector2 WindowPosition
        {
            get { return windowPosition; }
            set { windowPosition = value; }
        }

        /// <summary>
        /// The rectangle the window is drawn into, position included.
        /// </summary>
        public Rectangle WindowSize
        {
            get { return windowSize; }
            set { windowSize = value; }
        }

        public string WindowText
        {
            get { return windowText; }
            set { windowText = value; }
        }

        /// <summary>
        /// With TextXOffset or TextYOffset set, the text is placed from the window's corner by
        /// those offsets; without them the text position is a screen position.
        /// </summary>
        public float TextXOffset
        {
            get { return textXOffset; }
            set { textXOffset = value; }
        }

        public float TextYOffset
        {
            get { return textYOffset; }
            set { textYOffset = value; }
        }

        public bool Dynamic
        {
            get { return dynamic; }
            set { dynamic = value; }
        }

        /// <summary>
        /// Pixels a dynamic window slides in per frame.
        /// </summary>
        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        /// <summary>
        /// Showing the window again restarts its slide and its time counter.
        /// </summary>
        public bool DisplayHelpWindow
        {
            get { return displayHelpWindow; }
            set
            {
                if (value && !displayHelpWindow)
                    Reset();
                displayHelpWindow = value;
            }
        }

        public bool UseTimeCounter
        {
            get { return useTimeCounter; }
            set { useTimeCounter = value; }
        }

        public float ExitCountDown
        {
            get { return exitCountDown; }
            set { exitCountDown = value; }
        }

        #endregion Accessors

        public HelpWindow(string textureAsset, ref SpriteFont font, GameScreen parent)
            : base(parent)
        {
            windowTexture = Engine.Content.Load<Texture2D>(textureAsset);
            this.font = font;
        }

        /// <summary>
        /// Sets the text, its position, its colour and the colour of its shadow. It is called on
        /// every frame while a message is up, so it leaves the slide and the time counter alone.
        /// </summary>
        public void SetParameters(string text, Vector2 textPosition, Color textColor, Color shadowColor)
        {
            windowText = text;
            this.textPosition = textPosition;
            this.textColor = textColor;
            this.shadowColor = shadowColor;
        }

        public void Reset()
        {
            slideOffset = 0;
            shownSeconds = 0;
        }

        public override void Update()
        {
            if (!displayHelpWindow)
                return;
            if (dynamic)
                slideOffset += speed;
            if (useTimeCounter && Engine.GameTime != null)
            {
                shownSeconds += (float)Engine.GameTime.ElapsedGameTime.TotalSeconds;
                if (shownSeconds >= exitCountDown)
                    displayHelpWindow = false;
            }
        }

        public override void Draw()
        {
            if (!displayHelpWindow)
                return;
            Rectangle window = windowSize;
            if (window == Rectangle.Empty)
                window = new Rectangle((int)windowPosition.X, (int)windowPosition.Y, windowTexture.Width, windowTexture.Height);
            Vector2 position = textPosition;
            if (textXOffset != 0 || textYOffset != 0)
                position += new Vector2(window.X + textXOffset, window.Y + textYOffset);
            if (dynamic && slideOffset < window.Right)
            {
                // The window starts just off the left edge and moves in by Speed per frame.
                int shift = window.Right - (int)slideOffset;
                window.X -= shift;
                position.X -= shift;
            }
            Engine.SpriteBatch.Draw(windowTexture, window, Color.White);
            Engine.SpriteBatch.DrawString(font, windowText, position + new Vector2(2, 2), shadowColor);
            Engine.SpriteBatch.DrawString(font, windowText, position, textColor);
        }
    }
}

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// The lives, the time left and the score of a level, drawn at the top of its gameplay
    /// screen. The level calls UpdateHUD on every frame the screen is visible; when the time
    /// runs out a life is lost and the time starts again.
    /// </summary>
    public class HUD : Component
    {
        private int lives;
        private int shownLives;
        private int seconds;
        private float timeLeft;
        private string gameScoreString;
        /// <summary>
        /// False until the first UpdateHUD of a visible spell; the level clears it whenever the
        /// gameplay screen is hidden, so the time starts again from full.
        /// </summary>
        public bool startFlag;

        public int Lives
        {
            get { return lives; }
        }

        /// <summary>
        /// gameScoreString names the GlobalVariablePool entry that holds the score.
        /// </summary>
        public HUD(int lives, int seconds, string gameScoreString, GameScreen parent)
            : base(parent)
        {
            this.lives = lives;
            this.seconds = seconds;
            this.gameScoreString = gameScoreString;
        }

        /// <summary>
        /// Shows the level's lives, or the HUD's own count when the level has none left (-1).
        /// </summary>
        public void UpdateHUD(int lives)
        {
            if (!startFlag)
            {
                startFlag = true;
                timeLeft = seconds;
            }
            timeLeft -= (float)Engine.GameTime.ElapsedGameTime.TotalSeconds;
            if (timeLeft <= 0)
            {
                this.lives--;
                timeLeft = seconds;
                Engine.TriggerState = TriggerStates.LevelTimeOver;
            }
            shownLives = lives <= -1 ? this.lives : lives;
        }

        public override void Draw()
        {
            if (!Initialized)
                return;
            SpriteFont font = Engine.Services.GetService<FontManager>().GetFont();
            Engine.SpriteBatch.DrawString(font, "Lives: " + shownLives + "   Time: " + (int)Math.Ceiling(timeLeft) +
                "   Score: " + GlobalVariablePool.GetValue(gameScoreString),
                new Vector2(Engine.SafeArea.X, Engine.SafeArea.Y), Color.White);
        }
    }
}

// Stands in for AnimationController of the Xclna animation library (Xclna.Xna.Animation), which no
// package registry serves.
using System;
using Microsoft.Xna.Framework;

namespace Xclna.Xna.Animation
{
    /// <summary>
    /// Plays one clip. The model animator moves on the controllers its bones play, once each
    /// update. A clip takes no time (see AnimationInfo), so each update finds it at its end: one
    /// that loops starts again, any other stops there and raises AnimationEnded once.
    /// </summary>
    public class AnimationController : GameComponent
    {
        #region Fields

        private long elapsedTime;
        private bool isLooping;
        private bool ended;

        #endregion

        public event EventHandler AnimationEnded;

        public AnimationController(Game game, AnimationInfo animationInfo)
            : base(game)
        {
        }

        /// <summary>
        /// Time into the clip in ticks. Setting it starts the clip again from there.
        /// </summary>
        public long ElapsedTime
        {
            get { return elapsedTime; }
            set
            {
                elapsedTime = value;
                ended = false;
            }
        }

        public bool IsLooping
        {
            get { return isLooping; }
            set { isLooping = value; }
        }

        public override void Update(GameTime gameTime)
        {
            elapsedTime = 0;
            if (!isLooping && !ended)
            {
                ended = true;
                if (AnimationEnded != null)
                    AnimationEnded(this, EventArgs.Empty);
            }
        }
    }
}

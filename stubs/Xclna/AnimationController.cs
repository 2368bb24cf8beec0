// Stands in for AnimationController of the Xclna animation library (Xclna.Xna.Animation), which no
// package registry serves.
using System;
using Microsoft.Xna.Framework;

namespace Xclna.Xna.Animation
{
    /// <summary>
    /// Plays one clip. The model animator moves on the controllers its bones play, once each
    /// update; a clip that does not loop stops at its end and raises AnimationEnded once.
    /// </summary>
    public class AnimationController : GameComponent, IAnimationController
    {
        #region Fields

        private AnimationInfo animationInfo;
        private long elapsedTime;
        private bool isLooping;
        private bool ended;

        #endregion

        public event EventHandler AnimationEnded;

        public AnimationController(Game game, AnimationInfo animationInfo)
            : base(game)
        {
            this.animationInfo = animationInfo;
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
            elapsedTime += gameTime.ElapsedGameTime.Ticks;
            if (elapsedTime >= animationInfo.Duration)
            {
                if (isLooping)
                {
                    elapsedTime = animationInfo.Duration > 0 ? elapsedTime % animationInfo.Duration : 0;
                }
                else
                {
                    elapsedTime = animationInfo.Duration;
                    if (!ended)
                    {
                        ended = true;
                        if (AnimationEnded != null)
                            AnimationEnded(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// The clip holds no keyframes, so every bone keeps the transform the model was built with.
        /// </summary>
        public Matrix GetCurrentBoneTransform(BonePose pose)
        {
            return pose.DefaultTransform;
        }
    }
}

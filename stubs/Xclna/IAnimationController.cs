// Stands in for IAnimationController of the Xclna animation library (Xclna.Xna.Animation), which no
// package registry serves.
using System;
using Microsoft.Xna.Framework;

namespace Xclna.Xna.Animation
{
    /// <summary>
    /// Something that poses bones over time. A bone pose plays the controller it is given.
    /// </summary>
    public interface IAnimationController
    {
        /// <summary>
        /// Moves the controller on by the time of one update.
        /// </summary>
        void Update(GameTime gameTime);

        /// <summary>
        /// The bone's transform, relative to its parent, at the controller's time.
        /// </summary>
        Matrix GetCurrentBoneTransform(BonePose pose);
    }
}

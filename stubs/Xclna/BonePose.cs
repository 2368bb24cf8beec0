// Stands in for BonePose of the Xclna animation library (Xclna.Xna.Animation), which no package
// registry serves.
using System;

namespace Xclna.Xna.Animation
{
    /// <summary>
    /// The pose of one bone of the model: the controller it plays. The clips hold no keyframes, so
    /// every bone keeps the transform the model was built with.
    /// </summary>
    public class BonePose
    {
        public AnimationController CurrentController { get; set; }

        public AnimationController CurrentBlendController { get; set; }
    }
}

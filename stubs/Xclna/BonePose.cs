// Stands in for BonePose of the Xclna animation library (Xclna.Xna.Animation), which no package
// registry serves.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Xclna.Xna.Animation
{
    /// <summary>
    /// The pose of one bone of the model: the controller it plays, or with none, the transform the
    /// model was built with.
    /// </summary>
    public class BonePose
    {
        private ModelBone bone;

        public BonePose(ModelBone bone)
        {
            this.bone = bone;
        }

        public IAnimationController CurrentController { get; set; }

        public IAnimationController CurrentBlendController { get; set; }

        /// <summary>
        /// The bone's transform relative to its parent, as the model was built.
        /// </summary>
        public Matrix DefaultTransform
        {
            get { return bone.Transform; }
        }

        /// <summary>
        /// The bone's transform relative to its parent now.
        /// </summary>
        public Matrix GetCurrentTransform()
        {
            return CurrentController != null ? CurrentController.GetCurrentBoneTransform(this) : DefaultTransform;
        }
    }
}

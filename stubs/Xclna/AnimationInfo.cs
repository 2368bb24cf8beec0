// Stands in for AnimationInfo of the Xclna animation library (Xclna.Xna.Animation), which no
// package registry serves.
using System;

namespace Xclna.Xna.Animation
{
    /// <summary>
    /// One animation clip of a model. MonoGame's model processor keeps a model's bones but not its
    /// clips, so a clip here holds no keyframes and takes no time: it keeps the bones as the model
    /// was built.
    /// </summary>
    public class AnimationInfo
    {
    }
}

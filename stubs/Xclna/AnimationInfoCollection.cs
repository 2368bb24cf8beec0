// Stands in for AnimationInfoCollection of the Xclna animation library (Xclna.Xna.Animation), which
// no package registry serves.
using System;
using System.Collections.Generic;

namespace Xclna.Xna.Animation
{
    /// <summary>
    /// The clips of a model by name. The caller names the clips it plays (AnimationGameObject reads
    /// them from its animation file); each name asked for is the model's clip of that name.
    /// </summary>
    public class AnimationInfoCollection
    {
        private Dictionary<string, AnimationInfo> animations = new Dictionary<string, AnimationInfo>();

        public AnimationInfo this[string name]
        {
            get
            {
                AnimationInfo info;
                if (!animations.TryGetValue(name, out info))
                {
                    info = new AnimationInfo();
                    animations.Add(name, info);
                }
                return info;
            }
        }
    }
}

// Stands in for BonePoseCollection of the Xclna animation library (Xclna.Xna.Animation), which no
// package registry serves.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Xclna.Xna.Animation
{
    /// <summary>
    /// One pose for each bone of the model, in the model's bone order.
    /// </summary>
    public class BonePoseCollection : ReadOnlyCollection<BonePose>
    {
        public BonePoseCollection(IList<BonePose> poses)
            : base(poses)
        {
        }
    }
}

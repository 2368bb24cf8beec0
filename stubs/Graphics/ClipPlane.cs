// Stands in for XNA 3.1's GraphicsDevice.ClipPlanes, which XNA 4.0 and MonoGame lack (no user
// clip planes): the planes are kept but clip nothing.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The device's clip planes by index.
    /// </summary>
    public class ClipPlaneCollection
    {
        private readonly ClipPlane[] planes = { new ClipPlane(), new ClipPlane(), new ClipPlane(), new ClipPlane(), new ClipPlane(), new ClipPlane() };

        public ClipPlane this[int index]
        {
            get { return planes[index]; }
        }
    }

    /// <summary>
    /// A user clip plane; it is only kept.
    /// </summary>
    public class ClipPlane
    {
        public Plane Plane { get; set; }

        public bool IsEnabled { get; set; }
    }
}

// Stands in for XNA 3.1's GraphicsDevice.Vertices (vertex streams), which XNA 4.0 and MonoGame
// lack; SetSource hands on to MonoGame's SetVertexBuffer.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The device's vertex streams by index; only stream 0 is drawn from.
    /// </summary>
    public class VertexStreamCollection
    {
        private readonly GraphicsDevice device;

        internal VertexStreamCollection(GraphicsDevice device)
        {
            this.device = device;
        }

        public VertexStream this[int index]
        {
            get { return new VertexStream(device); }
        }
    }

    /// <summary>
    /// A vertex stream of the device.
    /// </summary>
    public class VertexStream
    {
        private readonly GraphicsDevice device;

        internal VertexStream(GraphicsDevice device)
        {
            this.device = device;
        }

        /// <summary>
        /// Draws from the buffer, starting offsetInBytes into it; the stride is the buffer's own.
        /// </summary>
        public void SetSource(VertexBuffer vertexBuffer, int offsetInBytes, int vertexStride)
        {
            device.SetVertexBuffer(vertexBuffer, offsetInBytes / vertexStride);
        }
    }
}

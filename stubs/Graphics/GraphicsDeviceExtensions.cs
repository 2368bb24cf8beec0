// Stands in for XNA 3.1's GraphicsDevice.RenderState, ClipPlanes, Vertices, VertexDeclaration and
// SetRenderTarget(int, RenderTarget2D), which XNA 4.0 and MonoGame lack; they hand on to
// MonoGame's state objects, SetVertexBuffer and SetRenderTarget.
using System;
using System.Runtime.CompilerServices;

namespace Microsoft.Xna.Framework.Graphics
{
    public static class GraphicsDeviceExtensions
    {
        private static readonly ConditionalWeakTable<GraphicsDevice, ClipPlaneCollection> clipPlanes = new ConditionalWeakTable<GraphicsDevice, ClipPlaneCollection>();

        extension(GraphicsDevice device)
        {
            public RenderState RenderState
            {
                get { return RenderState.Of(device); }
            }

            public ClipPlaneCollection ClipPlanes
            {
                get { return clipPlanes.GetValue(device, d => new ClipPlaneCollection()); }
            }

            public VertexStreamCollection Vertices
            {
                get { return new VertexStreamCollection(device); }
            }

            /// <summary>
            /// Not needed in 4.0: the declaration comes with the vertex buffer or vertex type.
            /// </summary>
            public VertexDeclaration VertexDeclaration
            {
                set { }
            }

            /// <summary>
            /// Sets the render target; there is one target, so the index is not used.
            /// </summary>
            public void SetRenderTarget(int renderTargetIndex, RenderTarget2D renderTarget)
            {
                device.SetRenderTarget(renderTarget);
            }
        }
    }
}

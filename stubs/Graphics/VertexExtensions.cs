// Stands in for XNA 3.1's VertexBuffer.SizeInBytes, VertexPositionTexture.SizeInBytes and
// VertexElements, and RenderTarget2D.GetTexture, which XNA 4.0 and MonoGame lack; they hand on
// to MonoGame's vertex declarations.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public static class VertexExtensions
    {
        extension(VertexBuffer vertexBuffer)
        {
            public int SizeInBytes
            {
                get { return vertexBuffer.VertexCount * vertexBuffer.VertexDeclaration.VertexStride; }
            }
        }

        extension(VertexPositionTexture)
        {
            public static int SizeInBytes
            {
                get { return VertexPositionTexture.VertexDeclaration.VertexStride; }
            }

            public static VertexElement[] VertexElements
            {
                get { return VertexPositionTexture.VertexDeclaration.GetVertexElements(); }
            }
        }

        extension(RenderTarget2D renderTarget)
        {
            /// <summary>
            /// The target itself, which is a texture in 4.0.
            /// </summary>
            public Texture2D GetTexture()
            {
                return renderTarget;
            }
        }
    }
}

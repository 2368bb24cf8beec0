using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// A height field built from a height map: one vertex per pixel, from (0, 0, 0) one unit
    /// apart along X (pixel column) and Z (pixel row), and as high as the pixel's red value
    /// times heightScale / 255. The terrain built last answers TerrainInfo.GetHeightAt.
    /// </summary>
    public class Terrain : Component, I3DComponent
    {
        #region Variables

        private float[,] heights;
        private VertexBuffer vertexBuffer;
        private IndexBuffer indexBuffer;
        private BasicEffect effect;

        #endregion

        /// <summary>
        /// Constructor with the default height scale of 10.
        /// </summary>
        public Terrain(Texture2D heightMap, Texture2D texture, GameScreen parent)
            : this(heightMap, texture, 10, parent)
        {
        }

        public Terrain(Texture2D heightMap, Texture2D texture, int heightScale, GameScreen parent)
            : base(parent)
        {
            int width = heightMap.Width;
            int length = heightMap.Height;
            Color[] colors = new Color[width * length];
            heightMap.GetData(colors);

            heights = new float[width, length];
            VertexPositionNormalTexture[] vertices = new VertexPositionNormalTexture[width * length];
            for (int z = 0; z < length; z++)
            {
                for (int x = 0; x < width; x++)
                {
                    heights[x, z] = colors[x + z * width].R * heightScale / 255f;
                    vertices[x + z * width] = new VertexPositionNormalTexture(new Vector3(x, heights[x, z], z),
                        Vector3.Up, new Vector2(x / (float)Math.Max(width - 1, 1), z / (float)Math.Max(length - 1, 1)));
                }
            }

            // Two triangles per grid cell; the terrain draws without culling, so either side shows.
            // Sixteen bit indices, as every graphics profile has them, serve height maps up to 256 by
            // 256 pixels.
            short[] indices = new short[(width - 1) * (length - 1) * 6];
            int counter = 0;
            for (int z = 0; z < length - 1; z++)
            {
                for (int x = 0; x < width - 1; x++)
                {
                    int lowerLeft = x + (z + 1) * width;
                    int lowerRight = (x + 1) + (z + 1) * width;
                    int topLeft = x + z * width;
                    int topRight = (x + 1) + z * width;

                    indices[counter++] = (short)topLeft;
                    indices[counter++] = (short)lowerLeft;
                    indices[counter++] = (short)topRight;

                    indices[counter++] = (short)topRight;
                    indices[counter++] = (short)lowerLeft;
                    indices[counter++] = (short)lowerRight;
                }
            }

            // Each vertex normal is the sum of the normals of the triangles around it.
            for (int i = 0; i < vertices.Length; i++)
                vertices[i].Normal = Vector3.Zero;
            for (int i = 0; i < indices.Length; i += 3)
            {
                Vector3 normal = Vector3.Cross(vertices[(ushort)indices[i + 1]].Position - vertices[(ushort)indices[i]].Position,
                    vertices[(ushort)indices[i + 2]].Position - vertices[(ushort)indices[i]].Position);
                vertices[(ushort)indices[i]].Normal += normal;
                vertices[(ushort)indices[i + 1]].Normal += normal;
                vertices[(ushort)indices[i + 2]].Normal += normal;
            }
            for (int i = 0; i < vertices.Length; i++)
                vertices[i].Normal = vertices[i].Normal == Vector3.Zero ? Vector3.Up : Vector3.Normalize(vertices[i].Normal);

            GraphicsDevice device = Engine.GraphicsDevice;
            vertexBuffer = new VertexBuffer(device, typeof(VertexPositionNormalTexture), vertices.Length, BufferUsage.WriteOnly);
            vertexBuffer.SetData(vertices);
            indexBuffer = new IndexBuffer(device, IndexElementSize.SixteenBits, Math.Max(indices.Length, 1), BufferUsage.WriteOnly);
            if (indices.Length > 0)
                indexBuffer.SetData(indices);

            effect = new BasicEffect(device);
            effect.Texture = texture;
            effect.TextureEnabled = true;
            effect.EnableDefaultLighting();

            ValdaLor.Utilities.TerrainInfo.terrain = this;
        }

        /// <summary>
        /// The height at the world position (x, z), interpolated between the four nearest
        /// height-map points; 0 outside the terrain.
        /// </summary>
        internal float GetHeightAt(float x, float z)
        {
            int x0 = (int)Math.Floor(x);
            int z0 = (int)Math.Floor(z);
            if (x0 < 0 || z0 < 0 || x0 >= heights.GetLength(0) - 1 || z0 >= heights.GetLength(1) - 1)
                return 0;

            float fx = x - x0;
            float fz = z - z0;
            float top = MathHelper.Lerp(heights[x0, z0], heights[x0 + 1, z0], fx);
            float bottom = MathHelper.Lerp(heights[x0, z0 + 1], heights[x0 + 1, z0 + 1], fx);
            return MathHelper.Lerp(top, bottom, fz);
        }

        public override void Draw()
        {
            if (indexBuffer.IndexCount < 3)
                return;

            Camera camera = Engine.Services.GetService<Camera>();
            GraphicsDevice device = Engine.GraphicsDevice;
            device.DepthStencilState = DepthStencilState.Default;
            device.BlendState = BlendState.Opaque;
            device.RasterizerState = RasterizerState.CullNone;
            device.SamplerStates[0] = SamplerState.LinearWrap;

            effect.World = Matrix.Identity;
            effect.View = camera.ViewMatrix;
            effect.Projection = camera.ProjectionMatrix;

            device.SetVertexBuffer(vertexBuffer);
            device.Indices = indexBuffer;
            for (int p = 0; p < effect.CurrentTechnique.Passes.Count; p++)
            {
                effect.CurrentTechnique.Passes[p].Apply();
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, indexBuffer.IndexCount / 3);
            }
        }
    }
}

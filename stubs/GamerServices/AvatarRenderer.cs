// Stands in for XNA's Microsoft.Xna.Framework.GamerServices.AvatarRenderer (the Xbox avatar
// renderer), which MonoGame lacks: it draws a blank placeholder figure instead of an avatar.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Draws a blank grey figure (legs, body, arms and head, 1.8 units tall, standing on its
    /// origin) at World with View and Projection, on the graphics device of the game that added
    /// the GamerServicesComponent. The device work waits for the first Draw.
    /// </summary>
    public class AvatarRenderer
    {
        /// <summary>
        /// Triangles of the figure in its own space, shared by all renderers.
        /// </summary>
        private static readonly VertexPositionColor[] figure = BuildFigure();

        private BasicEffect effect;

        public AvatarRenderer(AvatarDescription avatarDescription)
        {
        }

        public Matrix World { get; set; }

        public Matrix View { get; set; }

        public Matrix Projection { get; set; }

        /// <summary>
        /// Draws the figure opaque and depth-tested.
        /// </summary>
        public void Draw()
        {
            // As in XNA, avatars need the gamer services of a GamerServicesComponent.
            if (GamerServicesComponent.CurrentGame == null)
                throw new InvalidOperationException("Add a GamerServicesComponent to the game before drawing avatars.");
            GraphicsDevice device = GamerServicesComponent.CurrentGame.GraphicsDevice;
            if (effect == null)
            {
                effect = new BasicEffect(device);
                effect.VertexColorEnabled = true;
            }
            effect.World = World;
            effect.View = View;
            effect.Projection = Projection;

            device.BlendState = BlendState.Opaque;
            device.DepthStencilState = DepthStencilState.Default;
            effect.CurrentTechnique.Passes[0].Apply();
            device.DrawUserPrimitives(PrimitiveType.TriangleList, figure, 0, figure.Length / 3);
        }

        private static VertexPositionColor[] BuildFigure()
        {
            List<VertexPositionColor> vertices = new List<VertexPositionColor>();
            AddBox(vertices, new Vector3(-0.2f, 0f, -0.1f), new Vector3(-0.03f, 0.8f, 0.1f));
            AddBox(vertices, new Vector3(0.03f, 0f, -0.1f), new Vector3(0.2f, 0.8f, 0.1f));
            AddBox(vertices, new Vector3(-0.25f, 0.8f, -0.13f), new Vector3(0.25f, 1.45f, 0.13f));
            AddBox(vertices, new Vector3(-0.38f, 0.85f, -0.07f), new Vector3(-0.27f, 1.45f, 0.07f));
            AddBox(vertices, new Vector3(0.27f, 0.85f, -0.07f), new Vector3(0.38f, 1.45f, 0.07f));
            AddBox(vertices, new Vector3(-0.14f, 1.5f, -0.14f), new Vector3(0.14f, 1.8f, 0.14f));
            return vertices.ToArray();
        }

        private static void AddBox(List<VertexPositionColor> vertices, Vector3 min, Vector3 max)
        {
            Vector3 center = (min + max) / 2;
            Vector3 half = (max - min) / 2;
            // Each face is given with its normal and two edge directions whose cross product is
            // the normal, so its triangles wind clockwise seen from outside.
            AddFace(vertices, center, half, Vector3.UnitX, -Vector3.UnitZ, Vector3.UnitY);
            AddFace(vertices, center, half, -Vector3.UnitX, Vector3.UnitZ, Vector3.UnitY);
            AddFace(vertices, center, half, Vector3.UnitZ, Vector3.UnitX, Vector3.UnitY);
            AddFace(vertices, center, half, -Vector3.UnitZ, -Vector3.UnitX, Vector3.UnitY);
            AddFace(vertices, center, half, Vector3.UnitY, Vector3.UnitX, -Vector3.UnitZ);
            AddFace(vertices, center, half, -Vector3.UnitY, Vector3.UnitX, Vector3.UnitZ);
        }

        private static void AddFace(List<VertexPositionColor> vertices, Vector3 center, Vector3 half, Vector3 normal, Vector3 right, Vector3 up)
        {
            Vector3 middle = center + normal * half;
            Vector3 toRight = right * half;
            Vector3 toTop = up * half;
            // Faces turned to a light from above and in front are brighter.
            float light = Vector3.Dot(normal, Vector3.Normalize(new Vector3(0.3f, 1f, 0.6f)));
            Color color = new Color(new Vector3(0.45f + 0.4f * Math.Max(light, 0f)));

            vertices.Add(new VertexPositionColor(middle - toRight + toTop, color));
            vertices.Add(new VertexPositionColor(middle + toRight + toTop, color));
            vertices.Add(new VertexPositionColor(middle + toRight - toTop, color));
            vertices.Add(new VertexPositionColor(middle - toRight + toTop, color));
            vertices.Add(new VertexPositionColor(middle + toRight - toTop, color));
            vertices.Add(new VertexPositionColor(middle - toRight - toTop, color));
        }
    }
}

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// Draws the shadows of the visible game objects of its screen onto the terrain: each model is
    /// flattened onto the terrain height under it, away from a light high above, in
    /// half-transparent black.
    /// </summary>
    public class ShadowClass : Component, I3DComponent
    {
        #region Variables

        private Terrain terrain;
        private BasicEffect shadowEffect;
        // the direction the light comes from
        private Vector3 lightDirection = Vector3.Normalize(new Vector3(1, 2, 1));

        #endregion

        public ShadowClass(Terrain terrain, GameScreen parent)
            : base(parent)
        {
            this.terrain = terrain;
            shadowEffect = new BasicEffect(Engine.GraphicsDevice);
            shadowEffect.DiffuseColor = Vector3.Zero;
            shadowEffect.Alpha = 0.5f;
        }

        public override void Draw()
        {
            Camera camera = Engine.Services.GetService<Camera>();
            GraphicsDevice device = Engine.GraphicsDevice;
            device.DepthStencilState = DepthStencilState.DepthRead;
            device.BlendState = BlendState.AlphaBlend;
            device.RasterizerState = RasterizerState.CullNone;
            shadowEffect.View = camera.ViewMatrix;
            shadowEffect.Projection = camera.ProjectionMatrix;

            for (int c = 0; c < parent.components.Count; c++)
            {
                GameObject sceneObject = parent.components[c] as GameObject;
                if (sceneObject == null || !sceneObject.Visible)
                    continue;

                // The shadow lies a little above the ground so it is not hidden by it.
                float groundHeight = terrain.GetHeightAt(sceneObject.Position.X, sceneObject.Position.Z) + 0.05f;
                Matrix shadow = Matrix.CreateShadow(lightDirection, new Plane(Vector3.Up, -groundHeight));
                Matrix world = sceneObject.World;
                Model model = sceneObject.Model;
                Matrix[] transforms = new Matrix[model.Bones.Count];
                model.CopyAbsoluteBoneTransformsTo(transforms);

                for (int i = 0; i < model.Meshes.Count; i++)
                {
                    ModelMesh mesh = model.Meshes[i];
                    shadowEffect.World = transforms[mesh.ParentBone.Index] * world * shadow;
                    for (int j = 0; j < mesh.MeshParts.Count; j++)
                    {
                        ModelMeshPart part = mesh.MeshParts[j];
                        if (part.PrimitiveCount == 0)
                            continue;
                        device.SetVertexBuffer(part.VertexBuffer);
                        device.Indices = part.IndexBuffer;
                        shadowEffect.CurrentTechnique.Passes[0].Apply();
                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, part.VertexOffset, part.StartIndex, part.PrimitiveCount);
                    }
                }
            }
        }
    }
}

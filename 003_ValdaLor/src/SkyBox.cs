using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// A cube-mapped sky model drawn around the scene with the sky box effect, which takes World,
    /// View, Projection, SkyBoxTexture and EyePosition.
    /// </summary>
    public class SkyBox : Component, I3DComponent
    {
        #region Variables

        private Model model;
        private Effect effect;
        private TextureCube cube;
        private Vector3 position;
        private float size = 512;

        #endregion

        /// <summary>
        /// The scale of the sky model, 512 unless set
        /// </summary>
        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        public SkyBox(Model model, Effect effect, TextureCube cube, Vector3 position, GameScreen parent)
            : base(parent)
        {
            this.model = model;
            this.effect = effect;
            this.cube = cube;
            this.position = position;
        }

        /// <summary>
        /// The sky is drawn from the inside without writing depth, so everything drawn after it
        /// shows in front.
        /// </summary>
        public override void Draw()
        {
            Camera camera = Engine.Services.GetService<Camera>();
            GraphicsDevice device = Engine.GraphicsDevice;
            device.DepthStencilState = DepthStencilState.DepthRead;
            device.BlendState = BlendState.Opaque;
            device.RasterizerState = RasterizerState.CullNone;

            Matrix world = Matrix.CreateScale(size) * Matrix.CreateTranslation(position);
            effect.Parameters["View"]?.SetValue(camera.ViewMatrix);
            effect.Parameters["Projection"]?.SetValue(camera.ProjectionMatrix);
            effect.Parameters["SkyBoxTexture"]?.SetValue(cube);
            effect.Parameters["EyePosition"]?.SetValue(camera.Position);

            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);
            for (int i = 0; i < model.Meshes.Count; i++)
            {
                ModelMesh mesh = model.Meshes[i];
                effect.Parameters["World"]?.SetValue(transforms[mesh.ParentBone.Index] * world);
                for (int j = 0; j < mesh.MeshParts.Count; j++)
                {
                    ModelMeshPart part = mesh.MeshParts[j];
                    if (part.PrimitiveCount == 0)
                        continue;
                    device.SetVertexBuffer(part.VertexBuffer);
                    device.Indices = part.IndexBuffer;
                    for (int p = 0; p < effect.CurrentTechnique.Passes.Count; p++)
                    {
                        effect.CurrentTechnique.Passes[p].Apply();
                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, part.VertexOffset, part.StartIndex, part.PrimitiveCount);
                    }
                }
            }
        }
    }
}

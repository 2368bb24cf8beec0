// Stands in for ModelAnimator of the Xclna animation library (Xclna.Xna.Animation), which no package
// registry serves. MonoGame draws the model.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Xclna.Xna.Animation
{
    /// <summary>
    /// Animates and draws a model. It joins the game's components when it is made, so it moves on
    /// the controllers of its bones and draws the model at World each frame while Visible.
    /// </summary>
    public class ModelAnimator : DrawableGameComponent
    {
        #region Fields

        private Model model;
        private Matrix world = Matrix.Identity;
        private BonePoseCollection bonePoses;
        private AnimationInfoCollection animations = new AnimationInfoCollection();
        private Matrix[] boneTransforms;
        private List<EffectParameter> worldParameters = new List<EffectParameter>();
        private List<AnimationController> controllers = new List<AnimationController>();

        #endregion

        public ModelAnimator(Game game, Model model)
            : base(game)
        {
            this.model = model;

            BonePose[] poses = new BonePose[model.Bones.Count];
            for (int i = 0; i < poses.Length; i++)
            {
                poses[i] = new BonePose();
            }
            bonePoses = new BonePoseCollection(poses);

            boneTransforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(boneTransforms);
            InitializeEffectParams();

            game.Components.Add(this);
        }

        #region Properties

        public Model Model
        {
            get { return model; }
        }

        public Matrix World
        {
            get { return world; }
            set { world = value; }
        }

        public BonePoseCollection BonePoses
        {
            get { return bonePoses; }
        }

        public AnimationInfoCollection Animations
        {
            get { return animations; }
        }

        #endregion

        /// <summary>
        /// Finds the World parameter of each part's effect again, after the parts were given new
        /// effects.
        /// </summary>
        public void InitializeEffectParams()
        {
            worldParameters.Clear();
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    worldParameters.Add(part.Effect.Parameters["World"]);
                }
            }
        }

        /// <summary>
        /// Moves on each controller the bones play once. The clips hold no keyframes, so the bones
        /// keep the transforms the model was built with.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            controllers.Clear();
            for (int i = 0; i < bonePoses.Count; i++)
            {
                if (bonePoses[i].CurrentController != null && !controllers.Contains(bonePoses[i].CurrentController))
                    controllers.Add(bonePoses[i].CurrentController);
            }
            // A controller that ends may hand the bones to another one; that one starts next update.
            for (int i = 0; i < controllers.Count; i++)
            {
                controllers[i].Update(gameTime);
            }
        }

        /// <summary>
        /// Draws each mesh at its bone's transform in World. MonoGame's own effects take World through
        /// IEffectMatrices, any other effect through its World parameter.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            int partIndex = 0;
            foreach (ModelMesh mesh in model.Meshes)
            {
                Matrix meshWorld = boneTransforms[mesh.ParentBone.Index] * world;
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    IEffectMatrices matrices = part.Effect as IEffectMatrices;
                    if (matrices != null)
                        matrices.World = meshWorld;
                    else if (worldParameters[partIndex] != null)
                        worldParameters[partIndex].SetValue(meshWorld);
                    partIndex++;
                }
                mesh.Draw();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Game.Components.Remove(this);
            base.Dispose(disposing);
        }
    }
}

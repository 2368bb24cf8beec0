#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace ValdaLor
{
    /// <summary>
    /// A model placed in the scene. Many objects may share one loaded Model; each keeps its own
    /// copies of the effects, so its texture and effect settings never reach the others.
    /// </summary>
    public class GameObject : Component, I3DComponent
    {
        #region Fields

        #region Private

        private Model model;
        private string modelName;
        private Vector3 position;
        private Vector3 eulerRotation;
        private Vector3 scale = Vector3.One;
        private Vector3 minPosition;
        private Vector3 maxPosition;
        private Vector3 bbSize = new Vector3(0.5f, 0.5f, 0.5f);
        private BoundingBoxTypes boundingBoxType;
        private ComponentType componentType;
        private bool alive = true;

        // The object's own clone of every mesh part's effect, in mesh and part order.
        private Effect[] partEffects;
        // The effect given by ChangeEffectTo, cloned for this object. While it is null the parts
        // draw with partEffects.
        private Effect customEffect;
        // Whether the custom effect gets the object's texture at each Draw.
        private bool keepTexture;
        // The texture given by ChangeTextureTo; null keeps each part's own texture.
        private Texture2D texture;
        private Matrix[] boneTransforms;

        #endregion

        #region Public

        public Model Model
        {
            get { return model; }
        }

        /// <summary>
        /// The asset name the model was loaded from, kept for reference only.
        /// </summary>
        public string ModelName
        {
            set { modelName = value; }
        }

        /// <summary>
        /// Reads back exactly what was set; it is not clamped to the boundary points.
        /// </summary>
        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Rotation about X, Y and Z in radians.
        /// </summary>
        public Vector3 EulerRotation
        {
            get { return eulerRotation; }
            set { eulerRotation = value; }
        }

        public Vector3 Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public Vector3 MinPosition
        {
            get { return minPosition; }
        }

        public Vector3 MaxPosition
        {
            get { return maxPosition; }
        }

        public ComponentType ComponentType
        {
            get { return componentType; }
            set { componentType = value; }
        }

        /// <summary>
        /// A collision test ignores an object that is not alive. Objects are alive from the start.
        /// </summary>
        public bool Alive
        {
            get { return alive; }
        }

        public BoundingBoxTypes Type
        {
            get { return boundingBoxType; }
        }

        /// <summary>
        /// Edge lengths of BoundingBox.
        /// </summary>
        public Vector3 BoundingBoxSize
        {
            get { return bbSize; }
            set { bbSize = value; }
        }

        /// <summary>
        /// The moving box: centered on Position with edges BoundingBoxSize apart. It ignores Scale,
        /// so BoundingBoxSize is given in world units.
        /// </summary>
        public BoundingBox BoundingBox
        {
            get { return new BoundingBox(Position - (bbSize / 2), Position + (bbSize / 2)); }
        }

        /// <summary>
        /// The moving sphere: the model's mesh spheres in world space, merged into one.
        /// </summary>
        public BoundingSphere BoundingSphere
        {
            get
            {
                BoundingSphere[] spheres = GetMeshSpheres();
                BoundingSphere sphere = spheres[0];
                for (int i = 1; i < spheres.Length; i++)
                    sphere = BoundingSphere.CreateMerged(sphere, spheres[i]);
                return sphere;
            }
        }

        /// <summary>
        /// The world matrix: rotation about X, then Y, then Z, then scale, then translation.
        /// </summary>
        internal Matrix World
        {
            get
            {
                return Matrix.CreateRotationX(eulerRotation.X) * Matrix.CreateRotationY(eulerRotation.Y) * Matrix.CreateRotationZ(eulerRotation.Z)
                    * Matrix.CreateScale(scale) * Matrix.CreateTranslation(position);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model, which may be shared with other objects</param>
        /// <param name="position">Position</param>
        /// <param name="type">BoundingBoxType</param>
        /// <param name="parent">the screen the object joins</param>
        public GameObject(ref Model model, Vector3 position, BoundingBoxTypes type, GameScreen parent)
            : base(parent)
        {
            this.model = model;
            this.position = position;
            boundingBoxType = type;
            boneTransforms = new Matrix[model.Bones.Count];

            int partCount = 0;
            for (int i = 0; i < model.Meshes.Count; i++)
                partCount += model.Meshes[i].MeshParts.Count;

            // The model's own effects are shared by every object that loaded the same asset, so
            // each object draws with clones of them.
            partEffects = new Effect[partCount];
            int k = 0;
            for (int i = 0; i < model.Meshes.Count; i++)
            {
                for (int j = 0; j < model.Meshes[i].MeshParts.Count; j++)
                {
                    partEffects[k++] = CloneEffect(model.Meshes[i].MeshParts[j].Effect);
                }
            }
        }

        /// <summary>
        /// A copy of the effect with its parameter values. MonoGame's Clone copies the values of
        /// every parameter but the textures, so those are copied here.
        /// </summary>
        private static Effect CloneEffect(Effect effect)
        {
            Effect clone = effect.Clone();
            for (int i = 0; i < effect.Parameters.Count; i++)
            {
                if (effect.Parameters[i].ParameterType == EffectParameterType.Texture2D)
                    clone.Parameters[i].SetValue(effect.Parameters[i].GetValueTexture2D());
                else if (effect.Parameters[i].ParameterType == EffectParameterType.TextureCube)
                    clone.Parameters[i].SetValue(effect.Parameters[i].GetValueTextureCube());
            }
            return clone;
        }

        /// <summary>
        /// Set the Min/Max Positions of the objects movement 
        /// </summary>
        /// <param name="minPosition">Min Position</param>
        /// <param name="maxPosition">Max Position</param>
        public void SetBoundaryPoints(Vector3 minPosition, Vector3 maxPosition)
        {
            this.minPosition = minPosition;
            this.maxPosition = maxPosition;
        }

        /// <summary>
        /// One box around the whole model in world space
        /// </summary>
        public BoundingBox GetStaticSimpleBoundingBox()
        {
            BoundingBox[] boxes = GetStaticComplexBoundingBoxes();
            BoundingBox box = boxes[0];
            for (int i = 1; i < boxes.Length; i++)
                box = BoundingBox.CreateMerged(box, boxes[i]);
            return box;
        }

        /// <summary>
        /// One box per mesh in world space, each around the mesh's bounding sphere
        /// </summary>
        public BoundingBox[] GetStaticComplexBoundingBoxes()
        {
            BoundingSphere[] spheres = GetMeshSpheres();
            BoundingBox[] boxes = new BoundingBox[spheres.Length];
            for (int i = 0; i < boxes.Length; i++)
                boxes[i] = BoundingBox.CreateFromSphere(spheres[i]);
            return boxes;
        }

        /// <summary>
        /// The bounding sphere of each mesh in world space
        /// </summary>
        private BoundingSphere[] GetMeshSpheres()
        {
            Matrix world = World;
            model.CopyAbsoluteBoneTransformsTo(boneTransforms);
            BoundingSphere[] spheres = new BoundingSphere[model.Meshes.Count];
            for (int i = 0; i < spheres.Length; i++)
                spheres[i] = model.Meshes[i].BoundingSphere.Transform(boneTransforms[model.Meshes[i].ParentBone.Index] * world);
            return spheres;
        }

        /// <summary>
        /// Replaces the texture of all parts of this object; other objects sharing the model keep
        /// theirs. A custom effect set by ChangeEffectTo gets it too.
        /// </summary>
        /// <param name="texture">New Texture2D</param>
        public void ChangeTextureTo(Texture2D texture)
        {
            this.texture = texture;
            for (int k = 0; k < partEffects.Length; k++)
            {
                BasicEffect basic = partEffects[k] as BasicEffect;
                if (basic != null)
                {
                    basic.Texture = texture;
                    basic.TextureEnabled = true;
                }
            }
            if (customEffect != null)
            {
                customEffect.Parameters["Texture"]?.SetValue(texture);
            }
        }

        /// <summary>
        /// Draws every part of this object with a clone of the given effect, taken with the values
        /// its parameters hold now.
        /// </summary>
        /// <param name="effect">new Effect</param>
        /// <param name="keepTexture">true: each Draw sets the effect's Texture to the object's
        /// texture; false: the effect keeps the Texture the caller gave it</param>
        public void ChangeEffectTo(Effect effect, bool keepTexture)
        {
            // The clone it replaces is not disposed: a level loading on another thread changes the
            // effects of objects that Draw may be drawing with at that moment.
            customEffect = CloneEffect(effect);
            this.keepTexture = keepTexture;
        }

        /// <summary>
        /// Draws one part of a model with every pass of the effect's current technique. The part's
        /// own effect is not used, so models shared by several objects stay untouched.
        /// </summary>
        internal static void DrawMeshPart(ModelMeshPart part, Effect effect)
        {
            if (part.PrimitiveCount == 0)
                return;

            GraphicsDevice device = Engine.GraphicsDevice;
            device.SetVertexBuffer(part.VertexBuffer);
            device.Indices = part.IndexBuffer;
            for (int p = 0; p < effect.CurrentTechnique.Passes.Count; p++)
            {
                effect.CurrentTechnique.Passes[p].Apply();
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, part.VertexOffset, part.StartIndex, part.PrimitiveCount);
            }
        }

        /// <summary>
        /// Draws the model at the object's world matrix with the camera's view and projection.
        /// </summary>
        public override void Draw()
        {
            Camera camera = Engine.Services.GetService<Camera>();
            GraphicsDevice device = Engine.GraphicsDevice;
            // Sprites may have left their own states, so the 3D states are set for every object.
            device.DepthStencilState = DepthStencilState.Default;
            device.BlendState = BlendState.Opaque;
            device.RasterizerState = RasterizerState.CullCounterClockwise;
            device.SamplerStates[0] = SamplerState.LinearWrap;

            Matrix world = World;
            model.CopyAbsoluteBoneTransformsTo(boneTransforms);

            int k = 0;
            for (int i = 0; i < model.Meshes.Count; i++)
            {
                ModelMesh mesh = model.Meshes[i];
                Matrix meshWorld = boneTransforms[mesh.ParentBone.Index] * world;

                for (int j = 0; j < mesh.MeshParts.Count; j++, k++)
                {
                    ModelMeshPart part = mesh.MeshParts[j];
                    Effect effect = customEffect != null ? customEffect : partEffects[k];

                    IEffectMatrices matrices = effect as IEffectMatrices;
                    if (matrices != null)
                    {
                        matrices.World = meshWorld;
                        matrices.View = camera.ViewMatrix;
                        matrices.Projection = camera.ProjectionMatrix;
                    }
                    else
                    {
                        effect.Parameters["World"]?.SetValue(meshWorld);
                        effect.Parameters["View"]?.SetValue(camera.ViewMatrix);
                        effect.Parameters["Projection"]?.SetValue(camera.ProjectionMatrix);
                    }
                    if (customEffect != null && keepTexture)
                    {
                        BasicEffect basic = partEffects[k] as BasicEffect;
                        effect.Parameters["Texture"]?.SetValue(texture != null ? texture : basic != null ? basic.Texture : null);
                    }

                    DrawMeshPart(part, effect);
                }
            }
        }
    }
}

/*
 * Wraps an XNA skinned Model in a ModelAnimator and plays named animations on it. Construction
 * swaps each BasicPaletteEffect on the model's mesh parts for a clone of the supplied Effect,
 * builds the animator, reads animation names from an XML file named after the object, and wraps
 * each named animation in its own AnimationController in listOfAnimations. The play methods look a
 * controller up by name and point every bone pose at it through RunController; end-of-animation
 * handlers then either clear the bones or chain a second animation. Update pushes the camera view
 * into every mesh effect and copies the parent screen's visibility onto the animator. The texture
 * and effect methods dispose each effect they replace.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Xclna.Xna.Animation;
using Xclna.Xna.Animation.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml;
#endregion

namespace ValdaLor
{
    public class AnimationGameObject : Component, I3DComponent
    {
        #region Fields

        #region Private

        /// <summary>
        /// Passed to the ModelAnimator and to every AnimationController built in this class.
        /// </summary>
        private Game localGame;
        private Model anim_Model;
        private ModelAnimator anim_Animator;
        /// <summary>
        /// Holds the idle controller after loading, then the most recent looping controller;
        /// Dispose releases whichever it holds.
        /// </summary>
        private AnimationController state;
        /// <summary>
        /// Template cloned once for each palette mesh part in SetupEffects; this object disposes it
        /// in Dispose.
        /// </summary>
        private Effect localEffect;

        /// <summary>
        /// Returned by ToString and used as the prefix of the XML file name, e.g. "orc" gives
        /// Content/orcanimation.xml.
        /// </summary>
        private string name;
        /// <summary>
        /// Name of the animation most recently requested; it stays set even when the parent screen
        /// is hidden and nothing plays.
        /// </summary>
        private string action;
        /// <summary>
        /// Animation that action_AnimationEnded1 switches to when PlayAnimation's first animation
        /// ends.
        /// </summary>
        private string endAction;
        /// <summary>
        /// Names read from the XML file without "AnimationSet0"; each one must be a key in
        /// anim_Animator.Animations.
        /// </summary>
        private string[] animationActions;
        private float rotation;
        private Vector3 position = Vector3.Zero;
        private Vector3 minPosition;
        private Vector3 maxPosition;
        private BoundingBoxTypes boundingBoxType;
        private BoundaryTypes boundaryType;
        private Vector3 scale = Vector3.One;
        private float currentSpeed = 0.05f;
        /// <summary>
        /// Full edge lengths of a box centred on Position; the default 0.5 gives a box from
        /// Position - 0.25 to Position + 0.25 on each axis.
        /// </summary>
        private Vector3 bbSize = new Vector3(0.5f, 0.5f, 0.5f);
        private bool moveOnTerrain;
        private bool isPlaying;
        /// <summary>
        /// Texture of the last BasicPaletteEffect met in SetupEffects; ChangeEffectTo writes it
        /// into every new effect, and ChangeTextureTo does not update it.
        /// </summary>
        private Texture2D oldTexture;
        private string xmlFilePath;
        private BasicPaletteEffect bscPaletteEffect;
        private BasicEffect bscEffect;

        // OPTIMIZATION FIELDS -----------------------------
        private Effect effect;
        /// <summary>
        /// These scratch fields are shared by the loops in this class, so each call overwrites the
        /// values left by the last one.
        /// </summary>
        private int meshCount;
        private int meshPartCount;
        private int meshEffectCount;
        private Effect newEffect;
        private Effect oldEffect;
        private BasicEffect basic;
        private BasicPaletteEffect palette;
        private ModelMeshPart part;
        private SingleController tempController;
        private BonePoseCollection poses;
        // -------------------------------------------------


        #endregion

        #region Public

        public List<SingleController> listOfAnimations = new List<SingleController>();

        public ModelAnimator Anim_Animator
        {
            get { return anim_Animator; }
        }

        public string Action
        {
            get { return action; }
            set { action = value; }
        }

        public Model Model
        {
            get { return anim_Model; }
            set { anim_Model = value; }
        }

        public Vector3 BoundingBoxSize
        {
            get { return bbSize; }
            set { bbSize = value; }
        }

        public Vector3 Position
        {
            get { return position; }
            set
            {
                position = value;

                // Rotation about Y comes first, then scale, then translation, so the model turns
                // about its own origin before it is moved. This needs anim_Animator, which exists
                // only after SetupEffects; SetUp writes the position field directly instead.
                Anim_Animator.World = Matrix.CreateRotationY(rotation)
                                        * Matrix.CreateScale(scale)
                                        * Matrix.CreateTranslation(position);
            }
        }

        public float Euler_Rotation
        {
            get { return rotation; }
            set
            {
                rotation = value;
                // The getter returns the wrapped value, which can differ from the value assigned.
                rotation = Util.WrapAngle(rotation);
                Anim_Animator.World = Matrix.CreateRotationY(rotation)
                                        * Matrix.CreateScale(scale)
                                        * Matrix.CreateTranslation(position);
            }
        }

        /// <summary>
        /// Neither EulerRotation nor Rotation feeds the world matrix; only Euler_Rotation does.
        /// </summary>
        public Vector3 EulerRotation { get; set; }

        public Matrix Rotation { get; set; }

        public Vector3 Scale
        {
            get { return scale; }
            set
            {
                scale = value;

                Anim_Animator.World = Matrix.CreateRotationY(rotation)
                                        * Matrix.CreateScale(scale)
                                        * Matrix.CreateTranslation(position);
            }
        }

        public BoundingBox BoundingBox
        {
            // Built anew on each read, centred on Position and not scaled. With Position (0,0,0)
            // and bbSize (2,2,2), Min is (-1,-1,-1) and Max is (1,1,1).
            get { return new BoundingBox(Position - (bbSize / 2), Position + (bbSize / 2)); }
        }

        public float Speed
        {
            get { return currentSpeed; }
            set { currentSpeed = value; }
        }

        public Vector3 MinPosition
        {
            get { return minPosition; }
            set { minPosition = value; }
        }

        public Vector3 MaxPosition
        {
            get { return maxPosition; }
            set { maxPosition = value; }
        }

        public BoundingBoxTypes Type
        {
            get { return boundingBoxType; }
            set { boundingBoxType = value; }
        }

        public BoundaryTypes BoundaryType
        {
            get { return boundaryType; }
        }

        public bool MoveOnTerrain
        {
            get { return moveOnTerrain; }
            set { moveOnTerrain = value; }
        }

        public override bool Visible
        {
            get { return anim_Animator.Visible; }
            // The chained assignment gives base.Visible and the animator the same value.
            set { anim_Animator.Visible = base.Visible = value; }
        }

        public bool IsPlaying { get { return isPlaying; } }

        #endregion

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="effect">Effect</param>
        /// <param name="pos">Position</param>
        /// <param name="mName">Name</param>
        /// <param name="type">BoundingBoxType</param>
        public AnimationGameObject(Game game, ref Model model, ref Effect effect, Vector3 pos, string mName, BoundingBoxTypes type)
        {
            // game and name must be stored before SetUp, since the animator is built with game and
            // the XML path is built from name.
            localGame = game;
            name = mName;

            SetUp(ref model, ref effect, pos, type);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AnimationGameObject(Game game, ref Model model, ref Effect effect, Vector3 pos, string mName, BoundingBoxTypes type, GameScreen parent)
            : base(parent)
        {
            localGame = game;
            name = mName;

            SetUp(ref model, ref effect, pos, type);
        }

        /// <summary>
        /// Setup core values of the class
        /// </summary>
        /// <param name="Model">Model</param>
        /// <param name="Position">Position</param>
        private void SetUp(ref Model Model, ref Effect effect, Vector3 Position, BoundingBoxTypes type)
        {
            anim_Model = Model;
            position = Position;
            localEffect = effect;
            boundingBoxType = type;

            // The camera's matrices are read in SetupEffects and on every Update, so a missing
            // camera stops construction before anything is built.
            Camera cam = Engine.Services.GetService<Camera>();
            if (cam == null)
            {
                throw new Exception("Camera not found in engine'sservice container, cannot draw");
            }

            // Order matters: SetupEffects creates anim_Animator, ReadAnimationStrings_XML fills
            // animationActions, and AnimationLoadContent needs both.
            SetupEffects();
            ReadAnimationStrings_XML();
            AnimationLoadContent();
        }

        /// <summary>
        ///Loads actionnames from XML file and stores them in a string array
        /// </summary> 
        private void ReadAnimationStrings_XML()
        {
            XmlDocument xdoc = new XmlDocument();
            string localpath = Path.Combine("Content", name + "animation.xml");
            // The path sits under the title's install location; a missing file throws
            // FileNotFoundException and the object is not built.
            xmlFilePath = Path.Combine(StorageContainer.TitleLocation, localpath);
            if (File.Exists(xmlFilePath))
            {
                xdoc.Load(xmlFilePath);
            }
            else
            {
                throw new FileNotFoundException("XML file is not found in the directory::" + xmlFilePath);
            }

            // Every name element in the document, at any depth, in document order. At least one
            // must exist, because for an empty list nodeList[0] is null.
            XmlNodeList nodeList = xdoc.GetElementsByTagName("name");

            // Only the first node is checked when sizing the array. The loop below drops
            // "AnimationSet0" wherever it appears, and the array is then cut to the names kept.
            if(nodeList[0].InnerText == "AnimationSet0")
            {
                animationActions = new string[nodeList.Count - 1];
            }
            else
            {
                animationActions = new string[nodeList.Count];
            }

            // Example: names idle0, AnimationSet0 and walk give an array of 3 and a counter of 2,
            // so the resize below cuts it to 2.
            int counter = 0;

            for (int i = 0; i < nodeList.Count; i++)
            {
                if (nodeList[i].InnerText == "AnimationSet0")
                {
                    continue;
                }
                else
                {
                    // InnerXml is stored while the filter compares InnerText, so any markup or
                    // escaped characters inside a name stay in raw XML form.
                    animationActions[counter] = nodeList[i].InnerXml;
                    counter++;
                }
            }
            Array.Resize(ref animationActions, counter);
        }

        private static void RunController(ModelAnimator animator, AnimationController controller)
        {
            // Every bone gets the same controller and loses its blend controller, so the whole
            // skeleton switches at once without blending.
            for (int i = 0, bonePoseCount = animator.BonePoses.Count; i < bonePoseCount; i++)
            {
                animator.BonePoses[i].CurrentController = controller;
                animator.BonePoses[i].CurrentBlendController = null;
            }
        }

        public BoundingSphere BoundingSphere()
        {
            // The radius is half the box diagonal times Scale.X only. With bbSize 0.5 on each axis
            // the diagonal is about 0.866, half is 0.433, and a Scale.X of 2 gives 0.866.
            float radius = Vector3.Distance(BoundingBox.Min, BoundingBox.Max) / 2 * Scale.X;
            return new BoundingSphere(this.Position, radius);
        }

        /// <summary>
        /// Set the object visible(true) or no visible(false)
        /// </summary>
        /// <param name="visible">visible</param>
        public void SetVisible(bool visible)
        {
            // Only the animator flag changes; base.Visible keeps its value.
            anim_Animator.Visible = visible;
        }

        private void SetVisible()
        {
            // Called from Update while the parent is visible, so a SetVisible(false) made while
            // base.Visible is true is undone on the next such Update.
            if (base.Visible != anim_Animator.Visible)
                anim_Animator.Visible = base.Visible;

        }
        /// <summary>
        /// Get Visble state
        /// </summary>
        /// <returns>visible state</returns>
        public bool GetVisible()
        {
            return anim_Animator.Visible;
        }

        /// <summary>
        /// Returns the custom string array of animations in a model
        /// </summary>
        /// <returns>string[]</returns>
        public string[] AnimationActions()
        {
            // The field's array itself is returned, so changes made by the caller are seen here;
            // after Dispose this returns null.
            return animationActions;
        }

        /// <summary>
        /// correctly associate the model effects from the pipeline with an animatorEffect
        /// </summary>
        public void SetupEffects()
        {

            // The first pass replaces palette effects on the mesh parts, and the animator is
            // created only after it.
            meshCount = anim_Model.Meshes.Count;

            for (int i = 0; i < meshCount; i++)
            {
                meshPartCount = anim_Model.Meshes[i].MeshParts.Count;

                for (int j = 0; j < meshPartCount; j++)
                {
                    bscPaletteEffect = anim_Model.Meshes[i].MeshParts[j].Effect as BasicPaletteEffect;
                    if (bscPaletteEffect != null)
                    {
                        // Each part gets its own clone, so one part's texture can later change
                        // without touching the others.
                        newEffect = localEffect.Clone(Engine.GraphicsDevice);

                        // Overwritten for each palette part, so after the loop it holds the last
                        // part's texture.
                        oldTexture = bscPaletteEffect.Texture;
                        newEffect.Parameters["BasicTexture"].SetValue(bscPaletteEffect.Texture);
                        newEffect.Parameters["View"].SetValue(Engine.Services.GetService<Camera>().ViewMatrix);
                        newEffect.Parameters["Projection"].SetValue(Engine.Services.GetService<Camera>().ProjectionMatrix);

                        anim_Model.Meshes[i].MeshParts[j].Effect = newEffect;

                        // Disposed once the part holds the clone instead.
                        bscPaletteEffect.Dispose();
                    }
                }
            }

            anim_Animator = new ModelAnimator(localGame, anim_Model);

            meshCount = anim_Model.Meshes.Count;

            // The second pass sets View and Projection on any BasicEffect or BasicPaletteEffect
            // still in the mesh's effect list. Effects of other types are left unchanged by this
            // pass.
            for (int i = 0; i < meshCount; i++)
            {
                meshEffectCount = anim_Model.Meshes[i].Effects.Count;
                for (int j = 0; j < meshEffectCount; j++)
                {
                    bscEffect = anim_Model.Meshes[i].Effects[j] as BasicEffect;
                    bscPaletteEffect = anim_Model.Meshes[i].Effects[j] as BasicPaletteEffect;

                    if (bscEffect != null)
                    {
                        basic = bscEffect;
                        basic.View = Engine.Services.GetService<Camera>().ViewMatrix;
                        basic.Projection = Engine.Services.GetService<Camera>().ProjectionMatrix;
                        
                    }
                    else if (bscPaletteEffect != null)
                    {
                        palette = bscPaletteEffect;
                        palette.View = Engine.Services.GetService<Camera>().ViewMatrix;
                        palette.Projection = Engine.Services.GetService<Camera>().ProjectionMatrix;
                        palette.EnableDefaultLighting();
                        // Palette effects get default lighting with the first directional light
                        // fixed along (1,1,1).
                        palette.DirectionalLight0.Direction = new Vector3(1, 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces all textures in the model with a the new texture given
        /// </summary>
        /// <param name="texture">New Texture2D</param>
        public void ChangeTextureTo(Texture2D texture)
        {
            // A null texture leaves the model unchanged and skips InitializeEffectParams.
            if (texture != null)
            {
                meshCount = anim_Model.Meshes.Count;
                for (int i = 0; i < meshCount; i++)
                {
                    meshPartCount = anim_Model.Meshes[i].MeshParts.Count;
                    for (int j = 0; j < meshPartCount; j++)
                    {

                        // The part's current effect is cloned, not localEffect. Each effect must
                        // expose BasicTexture, View and Projection parameters.
                        effect = anim_Model.Meshes[i].MeshParts[j].Effect;

                        if (effect != null)
                        {
                            newEffect = effect.Clone(Engine.GraphicsDevice);

                            newEffect.Parameters["BasicTexture"].SetValue(texture);
                            newEffect.Parameters["View"].SetValue(Engine.Services.GetService<Camera>().ViewMatrix);
                            newEffect.Parameters["Projection"].SetValue(Engine.Services.GetService<Camera>().ProjectionMatrix);

                            anim_Model.Meshes[i].MeshParts[j].Effect = newEffect;

                            effect.Dispose();
                        }
                    }
                }

                // Runs once after all parts have been swapped.
                anim_Animator.InitializeEffectParams();
            }
        }

        /// <summary>
        /// Replaces the meshPart texture of a single mesh inside of the model with the Texture2D given
        /// </summary>
        /// <param name="texture">New Texture2D</param>
        /// <param name="meshNum">mesh number</param>
        /// <param name="meshPartNum">meshPart number</param>
        public void ChangeTextureTo(Texture2D texture, int meshNum, int meshPartNum)
        {
            if (texture != null)
            {
                // check if mesh exists in model
                if (meshNum < anim_Model.Meshes.Count)
                {
                    meshPartCount = anim_Model.Meshes[meshNum].MeshParts.Count;

                    // check if meshPart exists in mesh
                    for (int i = 0; i < meshPartCount; i++)
                    {
                        // actually extra check but extra safety
                        if (anim_Model.Meshes[meshNum].MeshParts.IndexOf(anim_Model.Meshes[meshNum].MeshParts[i]) == meshPartNum)
                        {
                            if (anim_Model.Meshes[meshNum].MeshParts[i].Effect != null)
                            {
                                oldEffect = anim_Model.Meshes[meshNum].MeshParts[i].Effect;

                                newEffect = oldEffect.Clone(Engine.GraphicsDevice);
                                newEffect.Parameters["BasicTexture"].SetValue(texture);
                                newEffect.Parameters["View"].SetValue(Engine.Services.GetService<Camera>().ViewMatrix);
                                newEffect.Parameters["Projection"].SetValue(Engine.Services.GetService<Camera>().ProjectionMatrix);
                                anim_Model.Meshes[meshNum].MeshParts[i].Effect = newEffect;

                                oldEffect.Dispose();
                            }
                        }
                    }
                }

                anim_Animator.InitializeEffectParams();
            }
        }

        /// <summary>
        /// Replaces all Effects in the model with the new Effect
        /// </summary>
        /// <param name="newEffect"></param>
        public void ChangeEffectTo(Effect newEffect)
        {
            // The parameter newEffect hides the field of the same name here. The caller keeps
            // ownership of the passed effect, since each part gets its own clone.
            meshCount = anim_Model.Meshes.Count;
            for (int i = 0; i < meshCount; i++)
            {
                meshPartCount = anim_Model.Meshes[i].MeshParts.Count;

                for (int j = 0; j < meshPartCount; j++)
                {
                    if (anim_Model.Meshes[i].MeshParts[j].Effect != null)
                    {
                        part = anim_Model.Meshes[i].MeshParts[j];
                        effect = part.Effect;

                        part.Effect = newEffect.Clone(Engine.GraphicsDevice);
                        // Every part gets the one texture stored in oldTexture, so per-part
                        // textures set by ChangeTextureTo are lost.
                        part.Effect.Parameters["BasicTexture"].SetValue(oldTexture);
                        part.Effect.Parameters["View"].SetValue(Engine.Services.GetService<Camera>().ViewMatrix);
                        part.Effect.Parameters["Projection"].SetValue(Engine.Services.GetService<Camera>().ProjectionMatrix);

                        effect.Dispose();
                    }
                }
            }
            anim_Animator.InitializeEffectParams();
        }

        /// <summary>
        /// Replaces a single Effect in a single mesh of the model with the new Effect
        /// </summary>
        /// <param name="effect">new Effect</param>
        /// <param name="meshNum">mesh number</param>
        /// <param name="meshPartNum">meshPart number</param>
        public void ChangeEffectTo(Effect effect, int meshNum, int meshPartNum)
        {
            // meshNum must be a valid mesh index, because this overload indexes Meshes without
            // first checking the count.
            meshPartCount = anim_Model.Meshes[meshNum].MeshParts.Count;

            for (int i = 0; i < meshPartCount; i++)
            {
                // actually extra check but extra safety
                if (anim_Model.Meshes[meshNum].MeshParts.IndexOf(anim_Model.Meshes[meshNum].MeshParts[i]) == meshPartNum)
                {
                    if (anim_Model.Meshes[meshNum].MeshParts[i].Effect != null)
                    {
                        oldEffect = anim_Model.Meshes[meshNum].MeshParts[i].Effect;

                        newEffect = effect.Clone(Engine.GraphicsDevice);
                        newEffect.Parameters["BasicTexture"].SetValue(oldTexture);
                        newEffect.Parameters["View"].SetValue(Engine.Services.GetService<Camera>().ViewMatrix);
                        newEffect.Parameters["Projection"].SetValue(Engine.Services.GetService<Camera>().ProjectionMatrix);

                        anim_Model.Meshes[meshNum].MeshParts[i].Effect = newEffect;

                        oldEffect.Dispose();
                    }
                }
            }
            anim_Animator.InitializeEffectParams();
        }

        /// <summary>
        /// Helps load all different animation compoenents from xml file and store them in a list to be played
        /// </summary>
        public void AnimationLoadContent()
        {
            // One controller is built for each name, and an unknown name makes the Animations
            // lookup fail.
            for (int i = 0; i < animationActions.Length; i++)
            {
                listOfAnimations.Add(new SingleController(animationActions[i], new AnimationController(localGame, anim_Animator.Animations[animationActions[i]])));
            }

            // Start the idle animation
            state = new AnimationController(localGame, anim_Animator.Animations["idle0"]);
            // The idle controller is a separate instance from any "idle0" entry in
            // listOfAnimations, and state owns it.
            RunController(anim_Animator, state);

            // At this point rotation is 0 and scale is Vector3.One unless they were set
            // beforehand, so only the position moves the model.
            Anim_Animator.World = Matrix.CreateRotationY(Euler_Rotation)
                                    * Matrix.CreateScale(Scale)
                                    * Matrix.CreateTranslation(Position);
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
        /// play a animation string once
        /// </summary>
        /// <param name="actionString">the animation to be played</param>
        public void PlayAnimationOnce(string actionString)
        {
            // A null name falls back to "idle0". Find returns null for a name that was not loaded,
            // so the name must match an entry in listOfAnimations.
            if (actionString != null) action = actionString; else action = "idle0";
            if (parent.Visible)
            {
                isPlaying = true;
                tempController = listOfAnimations.Find(s => s.name == action);
                tempController.nameController.AnimationEnded += new EventHandler(action_AnimationEnded);
                tempController.nameController.IsLooping = false;
                // Resetting ElapsedTime restarts the clip from its beginning, with looping turned
                // off so AnimationEnded fires.
                tempController.nameController.ElapsedTime = 0;
                RunController(anim_Animator, tempController.nameController);
            }
            else
            {
            }
        }

        void action_AnimationEnded(object sender, EventArgs e)
        {
            // The handler unsubscribes from the controller that ended, which may no longer be the
            // current action's.
            tempController = listOfAnimations.Find(s => s.name == action);
            poses = anim_Animator.BonePoses;
            ((AnimationController)sender).AnimationEnded -= new EventHandler(action_AnimationEnded);
            // After this no bone has a controller until the next play call.
            for (int i = 0, bonePoseCount = poses.Count; i < bonePoseCount; i++)
            {
                poses[i].CurrentController = null;
                poses[i].CurrentBlendController = null;
            }
            isPlaying = false;
        }

        void action_AnimationEnded1(object sender, EventArgs e)
        {
            if (listOfAnimations != null)
            {
                // Chaining switches every bone to endAction. endAction must name a loaded
                // animation, or Find returns null. The handler removes itself from the controller
                // that ended.
                ((AnimationController)sender).AnimationEnded -= new EventHandler(action_AnimationEnded1);
                tempController = listOfAnimations.Find(s => s.name == endAction);
                RunController(anim_Animator, tempController.nameController);
            }
            isPlaying = false;
        }

        /// <summary>
        ///Allows two animations to be played together, one after the other at the end of the animation
        /// </summary>
        /// <param name="actionString">animation to play</param>
        /// <param name="endActionString">animation to play at the end</param>
        public void PlayAnimation(string actionString, string endActionString)
        {
            // Here a null name falls back to "idle1", not "idle0".
            if (actionString != null) action = actionString; else action = "idle1"; 
            endAction = endActionString;
            if (parent.Visible)
            {
                // isPlaying is set only when the animation starts.
                isPlaying = true;
                tempController = listOfAnimations.Find(s => s.name == action);
                // A handler left from an earlier call that has not ended yet is replaced, not
                // added again.
                tempController.nameController.AnimationEnded -= new EventHandler(action_AnimationEnded1);
                tempController.nameController.AnimationEnded += new EventHandler(action_AnimationEnded1);
                tempController.nameController.IsLooping = false;
                tempController.nameController.ElapsedTime = 0;
                // Setting Visible makes both the base flag and the animator visible before the
                // clip starts.
                Visible = true;
                RunController(anim_Animator, tempController.nameController);
            }
            else
            {
            }
        }

        /// <summary>
        /// play a animation string on loop
        /// </summary>
        /// <param name="actionString">the animation to be played</param>
        public void playAnimationInLoops(string actionString)
        {
            // ElapsedTime is not reset, so a looping clip goes on from where its controller last
            // stopped. No end handler is attached, and isPlaying stays true.
            if (actionString != null) action = actionString; else action = "idle0";
            if (parent.Visible)
            {
                isPlaying = true;
                tempController = listOfAnimations.Find(s => s.name == action);
                tempController.nameController.IsLooping = true;
                RunController(anim_Animator, tempController.nameController);
                // The looping controller becomes state, so Dispose releases it; the idle one it
                // replaces is released here.
                if (!listOfAnimations.Exists(s => s.nameController == state))
                    state.Dispose();
                state = tempController.nameController;
            }
            else
            {
            }
        }


        /// <summary>
        /// Updates object postion/rotation/effect view matrix ect...
        /// </summary>
        public override void Update()
        {
            // Update View projection to animator state
            meshCount = anim_Animator.Model.Meshes.Count;
            // Each frame every effect of every mesh gets the current camera view; Projection is
            // set only when effects are created. Every effect must therefore have a View
            // parameter.
            for (int i = 0; i < meshCount; i++)
            {
                meshEffectCount = anim_Animator.Model.Meshes[i].Effects.Count;
                for (int j = 0; j < meshEffectCount; j++)
                    anim_Animator.Model.Meshes[i].Effects[j].Parameters["View"].SetValue(Engine.Services.GetService<Camera>().ViewMatrix);
            }

            // Show model if gamestate is active
            if (parent.Visible)
            {
                // While the parent is visible, the animator follows base.Visible; while it is
                // hidden, the animator is hidden whatever base.Visible holds.
                SetVisible();
            }
            else
            {
                SetVisible(false);
            }
        }

        public override void Draw() { }

        public void AssignParent(GameScreen parent)
        {
            // The parameter hides the base parent field, which this method leaves unchanged; the
            // object is added to the given screen's component list only once.
            if (!parent.components.Contains(this))
            {
                parent.components.Add(this);
            }
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Implements the protected virtual cleanup method using IDisposable pattern.
        /// </summary>
        public override void Dispose()
        {
            // Finalization is suppressed because the release work is done here.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Passing false does nothing, so only the public Dispose releases resources.
            lock (this)
            {
                if (disposing)
                {
                    // oldTexture is set only when a palette effect was found.
                    if (oldTexture != null)
                        oldTexture.Dispose();
                    // anim_Model is cleared but not disposed, while the animator, controllers and
                    // template effect are disposed.
                    anim_Model = null;
                    anim_Animator.Dispose();
                    // state is the idle controller, or the last looping one, which is also in
                    // listOfAnimations; the controllers there are released as well.
                    state.Dispose();
                    for (int i = 0; i < listOfAnimations.Count; i++)
                        listOfAnimations[i].nameController.Dispose();
                    localEffect.Dispose();
                    animationActions = null;
                    listOfAnimations = null;
                }
            }
        }

        /// <summary>
        /// Pairs an animation name with its controller; the play methods find it by an exact,
        /// case-sensitive match on name.
        /// </summary>
        public class SingleController
        {
            public string name;
            public AnimationController nameController;

            public SingleController(string name, AnimationController nameController)
            {
                this.name = name;
                this.nameController = nameController;
            }
        }
    }
}

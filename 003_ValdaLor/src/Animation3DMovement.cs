using System;
using System.Collections.Generic;
using Xclna.Xna.Animation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
namespace ValdaLor
{
    /// <summary>
    /// Component for moving an object unit using the keyboard or gamepad
    /// in 3 dimensions space including collision detection.
    /// </summary>
    public class Animation3DMovement:Component
    {
        #region Variables

        private AnimationGameObject sceneObject;
        private List<GameObject> targetObjects = new List<GameObject>();
        private List<AnimationGameObject> targetAnimObjects = new List<AnimationGameObject>();
        private GameObject collidedTargetObject;
        private bool isCollidingWithTargets=false;
        private Vector3 safePosition = new Vector3();
        private float yRotIncr = 0.0f;
        private Matrix angle = Matrix.Identity;
        // Input devices
        private KeyboardDevice keyBoard;
        private GamepadDevice gamePad;

        private int targetObjCount;
        #endregion

        #region Properties

        public AnimationGameObject SceneObject
        {
            get { return sceneObject; }
            set { sceneObject = value; }
        }
        public GameObject CollidedTargetObject
        {
            get { return collidedTargetObject; }
        }
        public bool IsObjectCollided
        {
            get { return IsSourceObjectCollided(); }
        }

        private float speed = 0.2f;
        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        private float rotationSpeed = 0.05f;
        public float RotationSpeed
        {
            get { return rotationSpeed; }
            set { rotationSpeed = value; }
        }

        public List<GameObject> TargetObjects
        {
            get { return targetObjects; }
        }
        public List<AnimationGameObject> TargetAnimObjects
        {
            get { return targetAnimObjects; }
        }
        #endregion

        #region Public Methods

        public Animation3DMovement(AnimationGameObject sceneObject)
            : base(sceneObject.parent)
        {
            // Set the scene object
            this.sceneObject = sceneObject;

            // Set the initial matrix rotation
            angle = Matrix.CreateRotationY(sceneObject.Euler_Rotation);
            // Seeding the accumulator from the current heading makes later turns continue from it.
            // CreateRotationY gives the same matrix that the Update path builds with
            // CreateFromAxisAngle about Vector3.Up.
            yRotIncr = sceneObject.Euler_Rotation;
            // Set up the basic movement
            SetUpBasic3DMovement();
            // Get the default game input devices (Keyboard And Gamepad only)
            keyBoard = Engine.Services.GetService<KeyboardDevice>();
            gamePad = Engine.Services.GetService<GamepadDevice>();
        }
        /// <summary>
        /// This overload takes the parent screen explicitly.
        /// </summary>
        public Animation3DMovement(AnimationGameObject sceneObject, GameScreen parent)
            : base(parent)
        {
            // Set the scene object
            this.sceneObject = sceneObject;

            // Set the initial matrix rotation
            angle = Matrix.CreateRotationY(sceneObject.Euler_Rotation);
            yRotIncr = sceneObject.Euler_Rotation;

            // Set up the basic movement
            SetUpBasic3DMovement();
            // Get the default game input devices (Keyboard And Gamepad only)
            keyBoard = Engine.Services.GetService<KeyboardDevice>();
            gamePad = Engine.Services.GetService<GamepadDevice>();
        }
        private bool IsSourceObjectCollided()
        {
            if (isCollidingWithTargets)
                return true;
            return false;
        }
        /// <summary>
        /// Set up the basic movement
        /// </summary>
        private void SetUpBasic3DMovement()
        {
            // Set the safe position
            safePosition = sceneObject.Position;
        }
        /// <summary>
        /// Method for verifing the collision with the passed in target objects.
        /// </summary>
        /// <returns>True for collision else False</returns>
        private bool VerifyCollision()
        {
            // The search stops at the first hit, and plain game objects are checked before
            // animated ones; CollidedTargetObject keeps a plain game object that was hit. The null
            // checks cover the lists being cleared by Dispose.
            int i = 0;
            // Check for first path
            if (targetObjects != null)
            {
                targetObjCount = targetObjects.Count;
                for (i = 0; i < targetObjCount; i++)
                {
                    if (ValdaLorUtilities.CheckCollisionTest(sceneObject, targetObjects[i]) !=
                        CollisionType.None)
                    {
                        collidedTargetObject = targetObjects[i];
                        return true;
                    }
                }
            }
            // Check for second path
            if (targetAnimObjects != null)
            {
                targetObjCount = targetAnimObjects.Count;
                for (i = 0; i < targetObjCount; i++)
                {
                    if (ValdaLorUtilities.CheckCollisionTest(sceneObject, targetAnimObjects[i]) !=
                        CollisionType.None)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Method for resetting the angle of the animation object.
        /// </summary>
        internal void SetDefaultRotation()
        {
            // Euler_Rotation and the world matrix only pick up this reset on the next Update.
            yRotIncr = 0.0f;
            angle = Matrix.Identity;
        }
        /// <summary>
        /// Method for adding the collidable targets.
        /// </summary>
        /// <param name="targets"></param>
        public void AddCollisionTargets(params GameObject[] targets)
        {
            // Visibility is checked only when a target is added. A target hidden later stays
            // registered, and adding the same object twice registers it twice. A null element
            // throws.
            int targetsCount = targets.Length;
            for (int i = 0; i < targetsCount; i++)
            {
                //If the target objects are Visible
                if (targets[i].Visible)
                    targetObjects.Add(targets[i]);
            }
        }

        /// <summary>
        /// Method for adding the collidable targets.
        /// </summary>
        /// <param name="targets"></param>
        public void AddCollisionTargets(params AnimationGameObject[] targets)
        {
            int targetsCount = targets.Length;

            for (int i = 0; i < targetsCount; i++)
            {
                //If the target objects are Visible
                if (targets[i].Visible)
                    targetAnimObjects.Add(targets[i]);
            }
        }

        /// <summary>
        /// Method for clamping the posiion to the parent animation
        /// </summary>
        public void ClampObjectPosition()
        {
            //Get the object position
            Vector3 position = sceneObject.Position;
            // This assumes each MinPosition component is not above the matching MaxPosition
            // component.
            position.X = MathHelper.Clamp(position.X, sceneObject.MinPosition.X, sceneObject.MaxPosition.X);
            position.Y = MathHelper.Clamp(position.Y, sceneObject.MinPosition.Y, sceneObject.MaxPosition.Y);
            position.Z = MathHelper.Clamp(position.Z, sceneObject.MinPosition.Z, sceneObject.MaxPosition.Z);
            sceneObject.Position = position;
        }


        #endregion

        #region Update and Drawing

        public override void Update()
        {
            if (sceneObject.MoveOnTerrain)
            {
                //Set the Y position
                sceneObject.Position = new Vector3(sceneObject.Position.X,
                    ValdaLor.Utilities.TerrainInfo.GetHeightAt(sceneObject.Position.X, sceneObject.Position.Z) + sceneObject.Scale.Y,
                    sceneObject.Position.Z);
            }

            // Update the world matrix
            sceneObject.Anim_Animator.World = angle *
                Matrix.CreateScale(sceneObject.Scale) *
                Matrix.CreateTranslation(sceneObject.Position);
            
            // Get current collision type
            isCollidingWithTargets = VerifyCollision();

            // If not colliding
            if (!isCollidingWithTargets)
            {
                // Save the current position
                safePosition = sceneObject.Position;

                // Rotate left
                if ((keyBoard.IsKeyDown(Keys.Left)) || (gamePad.IsButtonDown(Buttons.RightThumbstickLeft)))
                {
                    // The position is clamped before the step, not after. This frame's move can
                    // leave the allowed box until the next frame in which a key is held.
                    ClampObjectPosition();
                    // The speed is applied per Update call, not scaled by elapsed time. At 60
                    // updates per second, 0.05 rad per call gives 3 rad/s, and a Speed of 0.2
                    // gives 12 units/s. Holding Left and Right together cancels out.
                    yRotIncr += rotationSpeed;
                    angle = Matrix.CreateFromAxisAngle(Vector3.Up, yRotIncr);
                    // Update the world matrix
                    sceneObject.Anim_Animator.World = angle *
                        Matrix.CreateScale(sceneObject.Scale) *
                        Matrix.CreateTranslation(sceneObject.Position);
                }

                // Rotate right
                if ((keyBoard.IsKeyDown(Keys.Right)) || (gamePad.IsButtonDown(Buttons.RightThumbstickRight)))
                {
                    ClampObjectPosition();
                    yRotIncr -= rotationSpeed;
                    angle = Matrix.CreateFromAxisAngle(Vector3.Up, yRotIncr);
                    // Update the world matrix
                    sceneObject.Anim_Animator.World = angle *
                        Matrix.CreateScale(sceneObject.Scale) *
                        Matrix.CreateTranslation(sceneObject.Position);
                }

                // Move forward 
                if ((keyBoard.IsKeyDown(Keys.W)) || (gamePad.IsButtonDown(Buttons.DPadUp)))
                {
                    ClampObjectPosition();
                    // Negating the whole matrix turns the translation row into (0, 0, -Speed).
                    // Multiplying by angle rotates that step about Y, so forward is local -Z. For
                    // example, with Speed 0.2 and yRotIncr 0 the step is (0, 0, -0.2). With
                    // yRotIncr of pi/2 it is (-0.2, 0, 0).
                    sceneObject.Position += (-Matrix.CreateTranslation(0,0,Speed) * angle).Translation;
                    // Update the world matrix
                    sceneObject.Anim_Animator.World = angle *
                        Matrix.CreateScale(sceneObject.Scale) *
                        Matrix.CreateTranslation(sceneObject.Position);
                }

                // Move backward
                if ((keyBoard.IsKeyDown(Keys.S)) || (gamePad.IsButtonDown(Buttons.DPadDown)))
                {
                    ClampObjectPosition();
                    // This is the same rotated step subtracted, so holding W and S together
                    // cancels out.
                    sceneObject.Position -= (-Matrix.CreateTranslation(0, 0, Speed) * angle).Translation;
                    // Update the world matrix
                    sceneObject.Anim_Animator.World = angle *
                        Matrix.CreateScale(sceneObject.Scale) *
                        Matrix.CreateTranslation(sceneObject.Position);
                }

                // Allows the source object to rotate along its Y axis
                sceneObject.Euler_Rotation = yRotIncr;
            }
            else
            {
                // The flag is cleared inside the body, so this loop runs exactly once per Update.
                // It moves the object 0.01 units back along the line from safePosition towards its
                // current position, if it has moved from there. The next Update tests the
                // collision again.
                while (isCollidingWithTargets)
                {
                    // Move the source mesh back
                    if (sceneObject.Position != safePosition)
                        sceneObject.Position -= Vector3.Normalize(sceneObject.Position - safePosition) * 0.01f;

                    // No more collision
                    isCollidingWithTargets = false;
                }
            }
        }
        #endregion

        #region IDisposable
        public override void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            lock (this)
            {
                if (disposing)
                {
                    // After this, VerifyCollision skips the null lists, but every other member
                    // still expects sceneObject.
                    sceneObject = null;
                    collidedTargetObject = null;
                    targetObjects = null;
                    targetAnimObjects = null;
                }
            }
        }
        #endregion
    }
}

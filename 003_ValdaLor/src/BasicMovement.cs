using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace ValdaLor
{
    /// <summary>
    /// Component for moving a scene object with the keyboard or gamepad on the ground plane,
    /// kept inside the object's boundary points, including collision detection.
    /// </summary>
    public class BasicMovement : Component
    {
        #region Variables

        private GameObject sceneObject;
        private List<GameObject> targetObjects = new List<GameObject>();
        private List<AnimationGameObject> targetAnimObjects = new List<AnimationGameObject>();
        private Vector3 safePosition;
        private float speed = 0.2f;
        private float rotationSpeed = 0.05f;
        // Input devices
        private KeyboardDevice keyBoard;

        #endregion

        #region Public Methods

        /// <summary>
        /// The movement joins the screen of its scene object.
        /// </summary>
        public BasicMovement(GameObject sceneObject)
            : base(sceneObject.parent)
        {
            this.sceneObject = sceneObject;
            safePosition = sceneObject.Position;
            keyBoard = Engine.Services.GetService<KeyboardDevice>();
        }

        /// <summary>
        /// Method for adding the collidable targets. Only targets visible now are added.
        /// </summary>
        public void AddCollisionTargets(params GameObject[] targets)
        {
            for (int i = 0; i < targets.Length; i++)
            {
                if (targets[i].Visible)
                    targetObjects.Add(targets[i]);
            }
        }

        /// <summary>
        /// Method for adding the collidable targets. Only targets visible now are added.
        /// </summary>
        public void AddCollisionTargets(params AnimationGameObject[] targets)
        {
            for (int i = 0; i < targets.Length; i++)
            {
                if (targets[i].Visible)
                    targetAnimObjects.Add(targets[i]);
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// True when the scene object overlaps any of the targets
        /// </summary>
        private bool VerifyCollision()
        {
            for (int i = 0; i < targetObjects.Count; i++)
            {
                if (ValdaLorUtilities.CheckCollisionTest(sceneObject, targetObjects[i]) != CollisionType.None)
                    return true;
            }
            for (int i = 0; i < targetAnimObjects.Count; i++)
            {
                if (ValdaLorUtilities.CheckCollisionTest(sceneObject, targetAnimObjects[i]) != CollisionType.None)
                    return true;
            }
            return false;
        }

        private bool IsDown(Keys key, Buttons button)
        {
            GamepadDevice gamePad = Engine.GamePadDevice;
            return (keyBoard != null && keyBoard.IsKeyDown(key)) || (gamePad != null && gamePad.IsButtonDown(button));
        }

        /// <summary>
        /// Left and Right turn the object about Y, W and S move it forward (local -Z) and back. A
        /// move into a target is taken back on the next update.
        /// </summary>
        public override void Update()
        {
            if (VerifyCollision())
            {
                sceneObject.Position = safePosition;
                return;
            }
            safePosition = sceneObject.Position;

            Vector3 rotation = sceneObject.EulerRotation;
            if (IsDown(Keys.Left, Buttons.LeftThumbstickLeft))
                rotation.Y += rotationSpeed;
            if (IsDown(Keys.Right, Buttons.LeftThumbstickRight))
                rotation.Y -= rotationSpeed;
            sceneObject.EulerRotation = rotation;

            Vector3 forward = Vector3.Transform(new Vector3(0, 0, -speed), Matrix.CreateRotationY(rotation.Y));
            Vector3 position = sceneObject.Position;
            if (IsDown(Keys.W, Buttons.DPadUp))
                position += forward;
            if (IsDown(Keys.S, Buttons.DPadDown))
                position -= forward;

            // Only a move is clamped to the boundary points, so an object parked outside them
            // stays there until it is moved.
            if (position != sceneObject.Position)
            {
                position.X = MathHelper.Clamp(position.X, sceneObject.MinPosition.X, sceneObject.MaxPosition.X);
                position.Y = MathHelper.Clamp(position.Y, sceneObject.MinPosition.Y, sceneObject.MaxPosition.Y);
                position.Z = MathHelper.Clamp(position.Z, sceneObject.MinPosition.Z, sceneObject.MaxPosition.Z);
                sceneObject.Position = position;
            }
        }

        #endregion
    }
}

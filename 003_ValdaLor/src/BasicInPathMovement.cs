using System;
using Microsoft.Xna.Framework;

namespace ValdaLor
{
    /// <summary>
    /// Moves a scene object on a path given by its target object: straight to it, or around it.
    /// </summary>
    public class BasicInPathMovement : Component
    {
        #region Variables

        private GameObject sceneObject;
        private GameObject targetObject;
        private BasicInPathMovementTypes movementType;
        // the distance moved on each update
        private float increment = 0.05f;

        #endregion

        /// <summary>
        /// The movement joins the screen of its scene object.
        /// </summary>
        public BasicInPathMovement(GameObject sceneObject, GameObject targetObject, BasicInPathMovementTypes type)
            : base(sceneObject.parent)
        {
            this.sceneObject = sceneObject;
            this.targetObject = targetObject;
            movementType = type;
        }

        /// <summary>
        /// Linear moves the object toward the target until it reaches it. Circular moves it around
        /// the target on the ground plane, keeping its distance. Without a target nothing moves.
        /// </summary>
        public override void Update()
        {
            if (targetObject == null)
                return;

            Vector3 position = sceneObject.Position;
            Vector3 target = targetObject.Position;
            if (movementType == BasicInPathMovementTypes.Linear)
            {
                if (Vector3.Distance(position, target) <= increment)
                    sceneObject.Position = target;
                else
                    sceneObject.Position = MathUtil.NewPositionInDirection(position, target, increment);
            }
            else
            {
                float radius = Vector2.Distance(new Vector2(position.X, position.Z), new Vector2(target.X, target.Z));
                if (radius > 0)
                {
                    float angle = (float)Math.Atan2(position.Z - target.Z, position.X - target.X) + increment / radius;
                    sceneObject.Position = new Vector3(target.X + radius * (float)Math.Cos(angle), position.Y,
                        target.Z + radius * (float)Math.Sin(angle));
                }
            }
        }
    }
}

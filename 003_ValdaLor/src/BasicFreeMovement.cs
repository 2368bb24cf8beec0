using System;
using Microsoft.Xna.Framework;

namespace ValdaLor
{
    /// <summary>
    /// Moves a scene object freely on the ground plane: it wanders, or chases or flees its target
    /// object, turning by at most the turn speed and stepping forward (local -Z) by the speed on
    /// each update, inside the object's boundary points.
    /// </summary>
    public class BasicFreeMovement : Component
    {
        #region Variables

        private GameObject sceneObject;
        private GameObject targetObject;
        private BehaviourState behaviourState;
        private BoundaryConditionState boundaryConditionState;
        private float speed = 1.0f;
        private float turnSpeed = 0.5f;

        #endregion

        /// <summary>
        /// Constructor; without a target object the scene object wanders.
        /// </summary>
        public BasicFreeMovement(GameObject sceneObject, GameObject targetObject, BehaviourState state, GameScreen parent)
            : base(parent)
        {
            this.sceneObject = sceneObject;
            this.targetObject = targetObject;
            behaviourState = state;
        }

        /// <summary>
        /// Sets the step per update, the largest turn per update in radians, and what happens at
        /// the boundary points.
        /// </summary>
        public void SetParameters(float speed, float turnSpeed, BoundaryConditionState state)
        {
            this.speed = speed;
            this.turnSpeed = turnSpeed;
            boundaryConditionState = state;
        }

        /// <summary>
        /// Turns and steps the scene object; without a scene object nothing moves.
        /// </summary>
        public override void Update()
        {
            if (sceneObject == null)
                return;

            Vector3 rotation = sceneObject.EulerRotation;
            float turn;
            if (targetObject == null || behaviourState == BehaviourState.Wander)
            {
                turn = (RandomVarClass.GetRandomFloat() - 0.5f) * turnSpeed;
            }
            else
            {
                // The heading that faces the target; fleeing faces the opposite way.
                Vector3 toTarget = targetObject.Position - sceneObject.Position;
                float heading = (float)Math.Atan2(-toTarget.X, -toTarget.Z);
                if (behaviourState == BehaviourState.Flee)
                    heading += MathHelper.Pi;
                turn = MathHelper.Clamp(MathHelper.WrapAngle(heading - rotation.Y), -turnSpeed, turnSpeed);
            }
            rotation.Y = MathHelper.WrapAngle(rotation.Y + turn);

            Vector3 position = sceneObject.Position + Vector3.Transform(new Vector3(0, 0, -speed), Matrix.CreateRotationY(rotation.Y));
            Vector3 clamped = Vector3.Clamp(position, sceneObject.MinPosition, sceneObject.MaxPosition);
            if (clamped != position && boundaryConditionState == BoundaryConditionState.Bounce)
            {
                // Turned back into the area at the boundary.
                rotation.Y = MathHelper.WrapAngle(rotation.Y + MathHelper.Pi);
            }
            sceneObject.EulerRotation = rotation;
            sceneObject.Position = clamped;
        }
    }
}

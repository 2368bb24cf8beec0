using System;
using Microsoft.Xna.Framework;

namespace ValdaLor
{
    /// <summary>
    /// Moves a scene object by itself: rotation, wobble, jumping, oscillating and circling, each
    /// switched on and off by its own flag whatever movement type was given, and the move out for
    /// the MoveOut type. With every flag off the object is left alone, so several of these may
    /// share one object.
    /// </summary>
    public class BasicSelfMovement : Component
    {
        #region Variables

        // The moved scene object
        GameObject sceneObject;
        // The chosen movement type
        SelfMovementTypes selfMovementType;

        // The rotation added to the object's Euler rotation on each update
        Vector3 rotation;
        bool rotationOn;

        // The wobble turns the object to and fro about its Z axis
        bool wobbleOn;
        float wobbleIntensity = 0.5f;
        float wobbleAngle;
        // the part of the object's Z rotation the wobble has added so far
        float wobbleOffset;

        // The jump lifts the object up and down from where it stands
        bool jumpingOn;
        float jumpingIntensity = 0.5f;
        float jumpingAngle;
        // the part of the object's height the jump has added so far
        float jumpingOffset;

        // The oscillation moves the object between two positions
        bool oscillatingOn;
        bool oscillateFlag;
        float oscillateLimit = 100.0f;
        float oscillateIncrement = 0.01f;
        // counts the updates spent moving toward the current position
        float incr;
        Vector3 oscPosition1;
        Vector3 oscPosition2;

        // The circling moves the object around the center, starting at the point on the circle
        bool circlingOn;
        Vector3 circlingCenter;
        Vector3 circlingPoint;
        float radius;
        float rotationAngle;
        float rotationIncr = 0.01f;

        // The MoveOut type moves the object toward the move out position until it is reached
        Vector3 moveOutPosition;
        float moveOutIncrement = 0.01f;
        bool moveOutDone;

        // The step of the wobble and jump angles per update
        const float angleStep = 0.3f;

        #endregion

        #region Properties

        /// <summary>
        /// The rotation step, in radians per update about X, Y and Z
        /// </summary>
        public Vector3 Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public bool RotationOn
        {
            get { return rotationOn; }
            set { rotationOn = value; }
        }

        /// <summary>
        /// While off, the object keeps the rotation the wobble last gave it.
        /// </summary>
        public bool WobbleOn
        {
            get { return wobbleOn; }
            set
            {
                // A new start begins from the object's current pose.
                if (value && !wobbleOn)
                {
                    wobbleAngle = 0;
                    wobbleOffset = 0;
                }
                wobbleOn = value;
            }
        }

        /// <summary>
        /// The largest wobble angle in radians
        /// </summary>
        public float WobbleIntensity
        {
            get { return wobbleIntensity; }
            set { wobbleIntensity = value; }
        }

        /// <summary>
        /// While off, the object keeps the height the jump last gave it.
        /// </summary>
        public bool JumpingOn
        {
            get { return jumpingOn; }
            set
            {
                // A new start begins from the object's current pose.
                if (value && !jumpingOn)
                {
                    jumpingAngle = 0;
                    jumpingOffset = 0;
                }
                jumpingOn = value;
            }
        }

        /// <summary>
        /// The height of a jump
        /// </summary>
        public float JumpingIntensity
        {
            get { return jumpingIntensity; }
            set { jumpingIntensity = value; }
        }

        public bool OscillatingOn
        {
            get { return oscillatingOn; }
            set { oscillatingOn = value; }
        }

        /// <summary>
        /// The distance moved toward the current position on each update
        /// </summary>
        public float OscIncr
        {
            get { return oscillateIncrement; }
            set { oscillateIncrement = value; }
        }

        /// <summary>
        /// The number of updates after which the oscillation turns to the other position
        /// </summary>
        public float OscLimit
        {
            get { return oscillateLimit; }
            set { oscillateLimit = value; }
        }

        public Vector3 OscPosition1
        {
            get { return oscPosition1; }
            set { oscPosition1 = value; }
        }

        public Vector3 OscPosition2
        {
            get { return oscPosition2; }
            set { oscPosition2 = value; }
        }

        public bool CirclingOn
        {
            get { return circlingOn; }
            set { circlingOn = value; }
        }

        /// <summary>
        /// The center of the circling, in the plane of Y
        /// </summary>
        public Vector3 CirclingCenter
        {
            get { return circlingCenter; }
            set
            {
                circlingCenter = value;
                CirclingReset();
            }
        }

        /// <summary>
        /// The point on the circle from which the circling starts
        /// </summary>
        public Vector3 CirclingPoint
        {
            get { return circlingPoint; }
            set
            {
                circlingPoint = value;
                CirclingReset();
            }
        }

        public Vector3 MoveOutPosition
        {
            get { return moveOutPosition; }
            set
            {
                moveOutPosition = value;
                moveOutDone = false;
            }
        }

        /// <summary>
        /// The distance moved toward the move out position on each update
        /// </summary>
        public float MoveOutIncrement
        {
            get { return moveOutIncrement; }
            set { moveOutIncrement = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Without a screen the movement joins the engine's background screen, which is always
        /// updated, so it keeps moving its object on whichever screen that object is shown.
        /// </summary>
        public BasicSelfMovement(GameObject sceneObject, SelfMovementTypes type)
        {
            this.sceneObject = sceneObject;
            selfMovementType = type;
        }

        public BasicSelfMovement(GameObject sceneObject, SelfMovementTypes type, GameScreen parent)
            : base(parent)
        {
            this.sceneObject = sceneObject;
            selfMovementType = type;
        }

        #endregion

        /// <summary>
        /// The radius and the starting angle of the circling are taken from the center and the
        /// point on the circle.
        /// </summary>
        private void CirclingReset()
        {
            radius = Vector3.Distance(new Vector3(circlingPoint.X, 0, circlingPoint.Z), new Vector3(circlingCenter.X, 0, circlingCenter.Z));
            rotationAngle = (float)Math.Atan2(circlingPoint.Z - circlingCenter.Z, circlingPoint.X - circlingCenter.X);
        }

        /// <summary>
        /// Applies each movement that is on to the scene object; without a scene object nothing
        /// moves.
        /// </summary>
        public override void Update()
        {
            if (sceneObject == null)
                return;

            if (rotationOn)
            {
                sceneObject.EulerRotation += rotation;
            }

            if (wobbleOn)
            {
                wobbleAngle += angleStep;
                float offset = (float)Math.Sin(wobbleAngle) * wobbleIntensity;
                sceneObject.EulerRotation += new Vector3(0, 0, offset - wobbleOffset);
                wobbleOffset = offset;
            }

            if (jumpingOn)
            {
                jumpingAngle += angleStep;
                float offset = Math.Abs((float)Math.Sin(jumpingAngle)) * jumpingIntensity;
                sceneObject.Position += new Vector3(0, offset - jumpingOffset, 0);
                jumpingOffset = offset;
            }

            if (oscillatingOn)
            {
                // The object moves toward one position for OscLimit updates, then toward the other.
                Vector3 target = oscillateFlag ? oscPosition1 : oscPosition2;
                if (Vector3.Distance(sceneObject.Position, target) > oscillateIncrement)
                    sceneObject.Position = MathUtil.NewPositionInDirection(sceneObject.Position, target, oscillateIncrement);
                else
                    sceneObject.Position = target;
                incr++;
                if (incr >= oscillateLimit)
                {
                    oscillateFlag = !oscillateFlag;
                    incr = 0;
                }
            }

            if (circlingOn)
            {
                rotationAngle += rotationIncr;
                if (rotationAngle > MathHelper.TwoPi)
                    rotationAngle -= MathHelper.TwoPi;
                sceneObject.Position = new Vector3(circlingCenter.X + radius * (float)Math.Cos(rotationAngle),
                    sceneObject.Position.Y,
                    circlingCenter.Z + radius * (float)Math.Sin(rotationAngle));
            }

            if (selfMovementType == SelfMovementTypes.MoveOut && !moveOutDone)
            {
                if (Vector3.Distance(sceneObject.Position, moveOutPosition) <= moveOutIncrement)
                {
                    sceneObject.Position = moveOutPosition;
                    moveOutDone = true;
                }
                else
                {
                    sceneObject.Position = MathUtil.NewPositionInDirection(sceneObject.Position, moveOutPosition, moveOutIncrement);
                }
            }
        }
    }
}

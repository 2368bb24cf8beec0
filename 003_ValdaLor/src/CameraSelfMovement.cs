using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Xclna.Xna.Animation;

namespace ValdaLor
{
    /// <summary>
    /// This class simulates the self movement specific movement patterns from
    /// basic self movement. It contains all of them but the wobble and the Jump.  
    /// </summary>
    public class CameraSelfMovement : Component
    {
        // The camera of the scene which is used
        Camera sceneCamera = Engine.Services.GetService<Camera>();

        // The chosen movement (e.g. Moveout, checkSpot...) 
        SelfCameraMovementTypes selfCameraMovementType;
        // The end position of the movement (moveOut)
        Vector3 moveOutPosition;
        // The factor by which the moveOutPosition is approached
        float moveOutIncrement = 0.01f;
        // tells if the Moveout is triggered
        bool moveOutActive;

        // A lot of end positions (moveInPath)
        Vector3[] moveInPathPositions;
        // index for the moveInPath movement
        int moveInPathIndex;
        // like moveout, this flag tells if the subsequent moveout is trigger
        bool moveInPathActive;

        // The limit for the counter to stop the oscillate while it swap between two positions
        float oscillateLimit = 100.0f;

        // The counter and the flag to oscillate
        bool oscillateFlag;
        /// <summary>
        /// Counts the Update calls spent moving toward the current oscillation target, and is
        /// compared against oscillateLimit.
        /// </summary>
        float incr;

        // The position for oscillate to reside in
        Vector3 oscPosition1;
        Vector3 oscPosition2;

        // A class variable for oscillatingOn (basic self movement)
        float oscillateIncrement = 0.01f;
        bool oscillatingOn;

        // the center of the circular movement
        Vector3 circlingCenter;

        // a point on the circle from which the circling starts
        // usually called the perihelion
        Vector3 circlingPoint;

        // The radius to the center
        float radius;

        // the initial angle - the default angle should be 0
        float initialAngle;

        // The increment, defines how fast the circle will run
        // and is defined by the user, it should be adjusted
        // to the initial point on the circle (initialAngle)
        float rotationIncr = 0.01f;
        /// <summary>
        /// The current angle on the circle in radians, kept between 0 and about 6.28.
        /// </summary>
        float rotationAngle;
        // to document how many rotation had been done
        float temporaryAngle;
        // set the rotation only half way
        bool circlingHalf;
        // set the rotation only once
        bool circlingOnce;
        // starts and stops the circle
        bool circlingOn;

        // rotation axis - around which one will the model rotate
        RotationAxis rotateAroundAxis = RotationAxis.AxisY;

        /// <summary>
        /// Shaking is only started through this flag. No reset method arms it.
        /// </summary>
        bool shakingOn;

        // the part to shake the scene
        Vector3 tempLookAt1;
        Vector3 tempLookAt2;
        /// <summary>
        /// Setting ShakingDirection also fixes the shake reference points, so it should be set
        /// after the camera's LookAt is in place.
        /// </summary>
        ShakingDirection shakingDirection;
        bool shakeSide;
        float shakingIntensity = 0.1f;
        float distance;
        /// <summary>
        /// The step the shake uses. It keeps its last random value between the calls that draw a
        /// new one, and starts at 0, so there is no shake movement until the first draw.
        /// </summary>
        float shakeStep;

        #region Properties
        /// <summary>
        /// The camera that is used for the scene
        /// </summary>
        public Camera SceneCamera
        {
            get
            {
                return sceneCamera;
            }
            set
            {
                sceneCamera = value;
            }
        }

        /// <summary>
        /// The selfMovement type of the SelfCameraMovement component
        /// </summary>
        public SelfCameraMovementTypes CameraSelfMovementType
        {
            get
            {
                return selfCameraMovementType;
            }
            set
            {
                selfCameraMovementType = value;
            }
        }

        /// <summary>
        /// First position for the oscillate movement
        /// </summary>
        public Vector3 OscPosition1
        {
            get
            {
                return oscPosition1;
            }
            set
            {
                oscPosition1 = value;
            }
        }

        /// <summary>
        /// Second position for the oscillate movement
        /// </summary>
        public Vector3 OscPosition2
        {
            get
            {
                return oscPosition2;
            }
            set
            {
                oscPosition2 = value;
            }
        }

        /// <summary>
        /// The oscillate limit for which the model moves from the start to the 
        /// end position and vice-versa
        /// </summary>
        public float OscLimit
        {
            get
            {
                return oscillateLimit;
            }
            set
            {
                oscillateLimit = value;
            }
        }

        /// <summary>
        /// Oscillate increment for the model to move from one position to another
        /// </summary>
        public float OscIncr
        {
            get
            {
                return oscillateIncrement;
            }
            set
            {
                oscillateIncrement = value;
            }
        }

        /// <summary>
        /// The center of the circling movement
        /// </summary>
        public Vector3 CirclingCenter
        {
            get
            {
                return circlingCenter;
            }
            set
            {
                circlingCenter = value;
            }
        }

        /// <summary>
        /// The point on the circle from which it should start
        /// </summary>
        public Vector3 CirclingPoint
        {
            get
            {
                return circlingPoint;
            }
            set
            {
                circlingPoint = value;
            }
        }

        /// <summary>
        /// The incerment for the rotation in the circling movement
        /// and how fast the model rotates on the circle
        /// </summary>
        public float RotationIncrement
        {
            get
            {
                return rotationIncr;
            }
            set
            {
                rotationIncr = value;
            }
        }

        /// <summary>
        /// The move out position
        /// </summary>
        public Vector3 MoveOutPosition
        {
            get
            {
                return moveOutPosition;
            }
            set
            {
                moveOutPosition = value;
            }
        }

        /// <summary>
        /// Move out flag - if the move out is triggered
        /// </summary>
        public bool MoveOutActive
        {
            get
            {
                return moveOutActive;
            }
        }

        /// <summary>
        /// Move out Increment to move the model out of the scene (move outside)
        /// </summary>
        public float MoveOutIncrement
        {
            get
            {
                return moveOutIncrement;
            }
            set
            {
                moveOutIncrement = value;
            }
        }

        /// <summary>
        /// Move in path flag - if the move out is triggered
        /// </summary>
        public bool MoveInPathActive
        {
            get
            {
                return moveInPathActive;
            }
            set
            {
                moveInPathActive = value;
            }
        }

        /// <summary>
        /// Increment of the oscillation from one position to another.
        /// </summary>
        public float OscillateIncrement
        {
            get
            {
                return oscillateIncrement;
            }
            set
            {
                oscillateIncrement = value;
            }
        }

        /// <summary>
        /// OscillatingOn flag, checks if the oscillate function should
        /// be running or not
        /// </summary>
        public bool OscillatingOn
        {
            get
            {
                return oscillatingOn;
            }
            set
            {
                oscillatingOn = value;
            }
        }

        /// <summary>
        /// CirclingOn flag, checks if the circling function should
        /// be running or not
        /// </summary>
        public bool CirclingOn
        {
            get
            {
                return circlingOn;
            }

            set
            {
                circlingOn = value;
            }
        }

        /// <summary>
        /// Once function of the circling, instructs wheter to
        /// rotate one circle (true) or not (false)
        /// </summary>
        public bool CirclingOnce
        {
            get
            {
                return circlingOnce;
            }
            set
            {
                circlingOnce = value;
            }
        }

        /// <summary>
        /// Half function of the circling, instructs whether to
        /// rotate half the circle (true) or not (false)
        /// </summary>
        public bool CirclingHalf
        {
            get
            {
                return circlingHalf;
            }
            set
            {
                circlingHalf = value;
            }
        }

        /// <summary>
        /// The rotation axis for the circling movement
        /// </summary>
        public RotationAxis RotateAroundAxis
        {
            get
            {
                return rotateAroundAxis;
            }
            set
            {
                rotateAroundAxis = value;
            }
        }

        /// <summary>
        /// Only for moveshaking
        /// </summary>
        public bool ShakingOn
        {
            get
            {
                return shakingOn;
            }
            set
            {
                shakingOn = value;
            }
        }
        /// <summary>
        /// Direction for the Shake
        /// Horizontal (default) and Vertical
        /// </summary>
        public ShakingDirection ShakingDirection
        {
            get
            {
                return shakingDirection;
            }
            set
            {
                shakingDirection = value;
                if (shakingDirection == ShakingDirection.Horizontal)
                {
                    // The reference points are 3 units either side of the LookAt at the moment of
                    // setting. For example, a LookAt of (10,0,0) gives (13,0,0) and (7,0,0). They
                    // are not updated if the camera moves later.
                    tempLookAt1 = sceneCamera.LookAt + new Vector3(3, 0, 0);
                    tempLookAt2 = sceneCamera.LookAt + new Vector3(-3, 0, 0);
                }
                else
                {
                    tempLookAt1 = sceneCamera.LookAt + new Vector3(0, 3, 0);
                    tempLookAt2 = sceneCamera.LookAt + new Vector3(0, -3, 0);
                }
            }
        }
        /// <summary>
        /// Intensity to control the shake (effect)
        /// </summary>
        public float ShakingIntensity
        {
            get
            {
                return shakingIntensity;
            }
            set
            {
                shakingIntensity = value;
            }
        }
        #endregion

        /// <summary>
        /// Constructor of the CameraSelfMovement class, which gets the scenecamera
        /// directly of the services
        /// </summary>
        public CameraSelfMovement() : base(Engine.Services.GetService<Camera>().parent)
        {
            // sceneCamera has already been taken from the services by the field initializer, so
            // this assignment keeps that same camera.
            SetUp(sceneCamera);
        }

        /// <summary>
        /// constructor of the CameraSelfMovement class, which takes the camera
        /// from the gamescreen
        /// 
        /// </summary>
        /// <param name="sceneCamera">
        /// The object from the class Camera
        /// </param>
        public CameraSelfMovement(Camera sceneCamera) : base(sceneCamera.parent)
        {
            SetUp(sceneCamera);
        }

        public CameraSelfMovement(Camera sceneCamera, SelfCameraMovementTypes selfCameraMovementType) : base(sceneCamera.parent)
        {
            SetUp(sceneCamera, selfCameraMovementType);
        }

        public CameraSelfMovement(Camera sceneCamera, SelfCameraMovementTypes selfCameraMovementType, GameScreen parent) : base(parent)
        {
            SetUp(sceneCamera, selfCameraMovementType);
        }

        public CameraSelfMovement(Camera sceneCamera, SelfCameraMovementTypes selfCameraMovementType, RotationAxis rotateAroundAxis) : base(sceneCamera.parent)
        {
            SetUp(sceneCamera, selfCameraMovementType, rotateAroundAxis);
        }

        public CameraSelfMovement(Camera sceneCamera, SelfCameraMovementTypes selfCameraMovementType, RotationAxis rotateAroundAxis, GameScreen parent) : base(parent)
        {
            SetUp(sceneCamera, selfCameraMovementType, rotateAroundAxis);
        }

        // Setting up the sceneCamera
        private void SetUp(Camera sceneCamera)
        {
            this.sceneCamera = sceneCamera;
        }

        //setting up the settings with the sceneModel and chosen movement type
        private void SetUp(Camera sceneCamera, SelfCameraMovementTypes selfCameraMovementType)
        {
            this.sceneCamera = sceneCamera;
            this.selfCameraMovementType = selfCameraMovementType;
        }

        //setting up the settings with the sceneModel and chosen movement type
        private void SetUp(Camera sceneCamera, SelfCameraMovementTypes selfCameraMovementType, RotationAxis rotateAroundAxis)
        {
            this.sceneCamera = sceneCamera;
            this.selfCameraMovementType = selfCameraMovementType;
            this.rotateAroundAxis = rotateAroundAxis;
        }

        /// <summary>
        /// moveOutReset has to be called when the model should move out again,
        /// because after it passes the position it stops the triggering.
        /// Which is helpful for repeat patterns.
        /// </summary>
        public void MoveOutReset()
        {
            // Only arms the movement when the type is already Moveout, so the type must be set
            // before calling this.
            if (selfCameraMovementType == SelfCameraMovementTypes.Moveout)
            {
                moveOutActive = true;
            }
        }

        /// <summary>
        /// As the moveOutReset but defined for moveInPath, and at the start,
        /// it should move to the first element of the array and then moves to
        /// each element of the array.
        /// </summary>
        public void MoveInPathReset()
        {
            if (selfCameraMovementType == SelfCameraMovementTypes.MoveInPath)
            {
                moveInPathIndex = 0;
                // Precondition: SetMoveInPositions must have supplied at least one position. The
                // first target is loaded here, and Update advances from it.
                moveOutPosition = moveInPathPositions[moveInPathIndex];
                moveOutActive = true;
                moveInPathActive = true;
            }
        }

        /// <summary>
        /// Since it should be possible to start the circling many times
        /// this function has been set up
        /// CirclingReset is an important function which catches all calculations that
        /// are needed for creating the car movement in circle movement.
        /// </summary>
        public void CirclingReset()
        {
            // Calculation of the current radius between the circlingPoint and circlingCenter
            radius = Vector3.Distance(circlingPoint, circlingCenter);

            // Calculation the arc between the points before the rotation by using the Acos
            // Then it is transformed from arc to angle (radius)
            // By using the arccos one always hits the 1. and 2. quadrant (north half)
            if (rotateAroundAxis == RotationAxis.AxisY)
            {
                // Acos only returns 0 to about 3.14, so the sign check below moves the angle into
                // the lower half of the circle. For example, center (0,0,0) and point (-5,0,0)
                // give acos(-1) ≈ 3.14, which stays 3.14. A radius of 0 (point equal to center)
                // divides by zero and gives NaN.
                initialAngle = (float)Math.Acos((circlingPoint.X - circlingCenter.X) / radius);
                // using 2 variables for better understanding
                float a = circlingPoint.X - circlingCenter.X;
                float b = circlingPoint.Z - circlingCenter.Z;
                // If the z offset (the sine in Update) is negative, then the angle lies
                // in the 3. or 4. quadrant (south half)
                if (b < 0)
                    initialAngle = -initialAngle;
                // 6.28 stands in for a full turn, so the start angle ends up between 0 and 6.28.
                if (initialAngle < 0)
                    initialAngle += 6.28f;
            }
            if (rotateAroundAxis == RotationAxis.AxisX)
            {
                initialAngle = (float)Math.Acos((circlingPoint.Y - circlingCenter.Y) / radius);
                float a = circlingPoint.Y - circlingCenter.Y;
                float b = circlingPoint.Z - circlingCenter.Z;
                if (b < 0)
                    initialAngle = -initialAngle;
                if (initialAngle < 0)
                    initialAngle += 6.28f;
            }
            if (rotateAroundAxis == RotationAxis.AxisZ)
            {
                // For AxisZ the roles are swapped: b is the X offset and a is the Y offset,
                // matching the X = cos and Y = sin placement in Update.
                initialAngle = (float)Math.Acos((circlingPoint.X - circlingCenter.X) / radius);
                float a = circlingPoint.Y - circlingCenter.Y;
                float b = circlingPoint.X - circlingCenter.X;
                if (a < 0)
                    initialAngle = -initialAngle;
                if (initialAngle < 0)
                    initialAngle += 6.28f;
            }
            // The rotationAngle is set to the starting point on the circle
            // The arccos is not giving the real angle 
            rotationAngle = initialAngle;
            // temporaryAngle counts the total angle turned since this reset, and is used for the
            // half and once stops. rotationAngle only gives the position.
            temporaryAngle = 0f;
            circlingOn = true;
        }

        /// <summary>
        /// set the moveInPathPositions Array to custom positions of the camera
        /// 
        /// </summary>
        /// <param name="positions">
        /// ein array von Koordinaten (in vielfacher Anzahl)
        /// </param>
        public void SetMoveInPositions(params Vector3[] positions)
        {
            moveInPathPositions = new Vector3[positions.Length];
            for (int count = positions.Length, i = 0; i < count; i++)
            {
                moveInPathPositions[i] = positions[i];
            }
        }

        /// <summary>
        /// Main update function for basicselfmovement component to check which
        /// movement pattern it held
        /// </summary>
        public override void Update()
        {
            // Movement to choose for setting the moveOut update
            if (selfCameraMovementType == SelfCameraMovementTypes.Moveout)
            {
                // we have to load the position of the sceneCamera, because it is used
                // again and again, so we need to calculate upon that position
                Vector3 tempPos = sceneCamera.Position;

                /*With the moveOutActive, one can handle individual moveout or repeating movement.
                * As well it is important to use this function with the reset part, so the
                * next moveout could be triggered (when active).
                */
                if (moveOutActive)
                {
                    // Determines a position in a given direction with a given distance
                    tempPos = MathUtil.NewPositionInDirection(tempPos, moveOutPosition, moveOutIncrement);
                    // Checks if the new position is inside the determined area
                    // by using the distance function from "vector"
                    // and adjust it iteratively
                    if (Vector3.Distance(tempPos, moveOutPosition) <= moveOutIncrement)
                    {
                        // stops the movement
                        moveOutActive = false;
                    }
                }
                // The position is written back even when the movement is inactive, so the camera
                // stays where it is without snapping.
                sceneCamera.Position = tempPos;
            }

            // Movement to choose for setting the moveInPath update
            if (selfCameraMovementType == SelfCameraMovementTypes.MoveInPath)
            {
                Vector3 tempPos = sceneCamera.Position;

                if (moveInPathActive)
                {
                    // at the beginning, flags:  moveOutActive = true, moveInPathActive = true;

                    if (moveOutActive)
                    {
                        // Determines a position in a given direction with a given distance
                        tempPos = MathUtil.NewPositionInDirection(tempPos, moveOutPosition, moveOutIncrement);
                        // Checks if the new position is inside the determined area
                        // by using the distance function from "vector"
                        // and adjust it iteratively
                        if (Vector3.Distance(tempPos, moveOutPosition) <= moveOutIncrement)
                        {
                            // Reaching a target does not move on immediately. The next Update
                            // advances the index, so each path point costs one call without
                            // movement.
                            moveOutActive = false;
                        }
                    }
                    else
                    {
                        // increments the moveInPathIndex, if flag is on, then continue to move to
                        // next element of the array
                        moveInPathIndex++;
                        // When the last position has been reached, both flags end false.
                        // CameraScripting treats that as the end of this movement.
                        if (moveInPathIndex < moveInPathPositions.Length)
                        {
                            moveOutPosition = moveInPathPositions[moveInPathIndex];
                            moveOutActive = true;
                        }
                        else
                        {
                            // Path finished. MoveInPathReset must be called to run the path again.
                            moveInPathActive = false;
                        }
                    }
                }
                sceneCamera.Position = tempPos;

            }

            // Movement to choose for setting the oscillatingOn update
            if (selfCameraMovementType == SelfCameraMovementTypes.Oscillating)
            {
                // If the flag is active, start the oscillation
                if (oscillatingOn)
                {
                    // we have to load the position of the sceneCamera, because it is used
                    // again and again, so we need to calculate upon that position
                    Vector3 tempPos = sceneCamera.Position;

                    // Oscillating moves in both direction from one point to another 
                    // and back in unlimited sequence
                    if (oscillateFlag)
                    {
                        // Determines a position in a given direction with a given distance
                        tempPos = MathUtil.NewPositionInDirection(tempPos, oscPosition1, oscillateIncrement);
                        // increasing the counter to reach the limit
                        incr++;
                        // Stopping the counter from being reached
                        if (incr >= oscillateLimit)
                        {
                            // Changing flag to second position
                            if (oscillateFlag)
                                oscillateFlag = false;
                            else
                                oscillateFlag = true;

                            // reset the counter
                            incr = 0;
                        }
                        // oscillatingOn is never cleared in this class, so oscillation runs until
                        // someone sets it to false from outside.
                        sceneCamera.Position = tempPos;
                    }
                    else
                    {
                        // Determines a position in a given direction with a given distance
                        tempPos = MathUtil.NewPositionInDirection(tempPos, oscPosition2, oscillateIncrement);
                        // increasing the counter to reach the limit
                        incr++;
                        // stopping the counter from being reached
                        if (incr >= oscillateLimit)
                        {
                            // Changing flag to first position
                            if (oscillateFlag)
                                oscillateFlag = false;
                            else
                                oscillateFlag = true;

                            // reset the counter 
                            incr = 0;
                        }
                        sceneCamera.Position = tempPos;
                    }
                }
            }

            // Movement to choose for setting the circlingOn update
            if (selfCameraMovementType == SelfCameraMovementTypes.Circling)
            {
                // if the flag for circling is active, then the following calculation
                // is going to be done
                if (circlingOn)
                {
                    // the calculation starts upon the point on the circle
                    Vector3 tempPos = circlingPoint;

                    // Increment by which the point on the circle is calculated with each pass - with each adding of the rotation Incr, 
                    // a new point on the circle is calculated
                    rotationAngle += rotationIncr;
                    temporaryAngle += rotationIncr;

                    // Begin at point 0.
                    if (rotationAngle > 6.28f)
                    {
                        // The angle is set to 0 instead of having 6.28 subtracted, so any
                        // overshoot past a full turn is dropped.
                        rotationAngle = 0f;
                    }

                    // If Half is set to true, it stops while the flag is on, after "half"
                    // of a circle
                    if (temporaryAngle > 3.14f)
                    {
                        // With half set, circling stops once the total turn passes about 3.14.
                        // Once and half are checked on the same step, and half wins first.
                        if (circlingHalf)
                            circlingOn = false;
                    }
                    // If Once is set to true, it stops while the flag is on, after the
                    // whole circle
                    if (temporaryAngle > 6.28f)
                    {
                        if (circlingOnce)
                            circlingOn = false;
                    }

                    // approach (north or south) in case the z axis is the rotation axis
                    if (rotateAroundAxis == RotationAxis.AxisZ)
                    {
                        // The position is rebuilt from the center, radius and angle each call.
                        // Only the two coordinates in the rotation plane change; the third keeps
                        // the value from circlingPoint.
                        tempPos.X = circlingCenter.X + radius * (float)Math.Cos(rotationAngle);
                        tempPos.Y = circlingCenter.Y + radius * (float)Math.Sin(rotationAngle);
                    }
                    // approach (north or south) in case the x axis is the rotation axis
                    if (rotateAroundAxis == RotationAxis.AxisX)
                    {
                        tempPos.Y = circlingCenter.Y + radius * (float)Math.Cos(rotationAngle);
                        tempPos.Z = circlingCenter.Z + radius * (float)Math.Sin(rotationAngle);
                    }
                    // approach (north or south) in case the y axis is the rotation axis
                    if (rotateAroundAxis == RotationAxis.AxisY)
                    {
                        tempPos.X = circlingCenter.X + radius * (float)Math.Cos(rotationAngle);
                        tempPos.Z = circlingCenter.Z + radius * (float)Math.Sin(rotationAngle);
                    }
                    sceneCamera.Position = tempPos;
                }
            }


            if (selfCameraMovementType == SelfCameraMovementTypes.Shaking)
            {
                if (shakingOn)
                {
                    // distance is random
                    float distance = RandomVarClass.GetRandomFloat();

                    // let camera stop randomly
                    if (RandomVarClass.GetRandomFloat() <= 0.3f)
                    {
                        // A new step is taken on roughly 30% of calls, assuming the random value
                        // lies between 0 and 1. Otherwise the previous step is reused.
                        shakeStep = distance;
                    }

                    if (shakeSide)
                    {
                        // The turn-around test uses only the X coordinate and the first reference
                        // point.
                        if (sceneCamera.LookAt.X >= -(tempLookAt1.X+3))
                        {
                            sceneCamera.LookAt += Vector3.Normalize(sceneCamera.LookAt - tempLookAt1) * shakeStep;
                        }
                        else
                        {
                            shakeSide = false;
                        }
                    }
                    else
                    {
                        if (sceneCamera.LookAt.X <= -(tempLookAt1.X+3))
                        {
                            sceneCamera.LookAt -= Vector3.Normalize(sceneCamera.LookAt - tempLookAt1) * shakeStep;
                        }
                        else
                        {
                            shakeSide = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// This function was created for corresponding to the implementing of IDisposable interface. It
        /// calls the necessary functions to release the managed and unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // The overridden Dispose(bool) holds nothing to release, so this only suppresses
            // finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Starts a process of disposing, in which all the global used variables are set to null.
        /// </summary>
        /// <param name="disposing">
        /// A Boolean value which indicates if all the global used variables are to set to null.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Lock the class.
            lock (this)
            {
                if (disposing)
                { 
                    // No ordinary resources to release in this class !!!
                }
            }
        }

    }
}

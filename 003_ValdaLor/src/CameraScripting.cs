using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Xclna.Xna.Animation;

using ValdaLor;

namespace ValdaLor
{
    /// <summary>
    /// Runs a sequence of camera movements one after another. Each movement type is handed to a
    /// single CameraSelfMovement, and the chain advances when that movement reports that it has
    /// stopped.
    /// </summary>
    public class CameraScripting : IDisposable
    {
        // The camera of the scene which is used
        Camera sceneCamera;
        // The self movement for the camera
        CameraSelfMovement scSelfMovement;
        // The scripting types that is supposed to trigger
        SelfCameraMovementTypes[] scriptingTypes;
        // The index for the movement types
        int currentIndex;
        // The current scripting structure
        CameraScriptingStructure currentScriptingStructure;
        // indicates whether the scripting is (de)activated
        bool scriptingActive;
        // a private variable like in the class "CameraSelfMovement"
        RotationAxis rotateAroundAxis = RotationAxis.AxisY;

        // move out position for moveout
        Vector3 moveOutPosition;
        // the movement (or speed) that the model moves out of the scene
        float moveOutIncrement;

        // the move in positions
        Vector3[] moveInPathPositions;
        // the center of the circling movement
        Vector3 center;
        // a point on the circle from which the movement starts
        Vector3 pointOnCircle;
        // The rotation increment for circling movement
        float rotationIncr;
        // Once means that after the whole circle it stops
        bool rotationOnce;
        // Half means that after half of the circle it stops
        bool rotationHalf;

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
        /// Flag if scripting is active (true) or not active (false)
        /// </summary>
        public bool ScriptingActive
        {
            get
            {
                return scriptingActive;
            }
            set
            {
                scriptingActive = value;
            }
        }

        /// <summary>
        /// The current scripting structure
        /// </summary>
        public CameraScriptingStructure CurrentScriptingStructure
        {
            get
            {
                return currentScriptingStructure;
            }
            set
            {
                currentScriptingStructure = value;
            }
        }
        /// <summary>
        /// Constructor of the CameraScripting class, which gets the scenecamera
        /// directly of the services
        /// </summary>
        public CameraScripting()
        {
            sceneCamera = Engine.Services.GetService<Camera>();
            scSelfMovement = new CameraSelfMovement(sceneCamera);
        }

        /// <summary>
        /// constructor of the CameraScripting class, which takes the camera
        /// from the gamescreen
        /// 
        /// </summary>
        /// <param name="camera">
        /// The object from the class Camera
        /// </param>
        public CameraScripting(Camera camera)
        {
            sceneCamera = camera;
            scSelfMovement = new CameraSelfMovement(sceneCamera);
        }

        /// <summary>
        /// This function is designed to set up the camera scripting types as get an
        /// array and set them to the class variable scriptingTypes.
        /// </summary>
        /// <param name="cameraScriptingTypes">
        /// The camera scripting types which should be triggered
        /// </param>
        public void AddScriptingTypes(params SelfCameraMovementTypes[] cameraScriptingTypes)
        {
            // The types are copied into a new array, so later changes to the caller's array do not
            // alter the sequence. Calling this with no types gives an empty sequence, and
            // SetScriptingActive then cannot read a first element.
            scriptingTypes = new SelfCameraMovementTypes[cameraScriptingTypes.Length];
            for (int count = cameraScriptingTypes.Length, i = 0; i < count; i++)
            {
                scriptingTypes[i] = cameraScriptingTypes[i];
            }
        }

        /// <summary>
        /// Setting the parameter for the moveout movement and set the end
        /// position and the increment 
        /// </summary>
        /// <param name="MoveOutPosition">
        /// the end position the camera should go
        /// </param>
        /// <param name="MoveOutIncrement">
        /// the increment (or speed you want to move to)
        /// </param>
        public void AddParametersForMoveOut(Vector3 MoveOutPosition, float MoveOutIncrement)
        {
            moveOutPosition = MoveOutPosition;
            moveOutIncrement = MoveOutIncrement;
        }

        /// <summary>
        /// Setting the parameter for the circling movement, "center" is the
        /// center of the circle of the model, the pointOnCircle means
        /// the point on the circle from which it could start to move in circle
        /// and the rotationIncrement is the increment (or speed) for the
        /// circle rotation
        /// </summary>
        /// <param name="Center">
        /// center of the circle of the model
        /// </param>
        /// <param name="PointOnCircle">
        /// The point on the circle or the perihelion starting point
        /// </param>
        /// <param name="RotationIncrement">
        /// The increment for rotation the circle
        /// </param>
        public void AddParametersForCircling(Vector3 Center, Vector3 PointOnCircle, float RotationIncrement)
        {
            center = Center;
            pointOnCircle = PointOnCircle;
            rotationIncr = RotationIncrement;
        }

        /// <summary>
        /// Overloaded function of the function
        /// AddParametersForCircling(Vector center, Vector pointOnCircle, float RotationIncrement)
        /// PointOnCircle is the starting point for the circling, from here the circling
        /// should move
        /// </summary>
        /// <param name="Center">
        /// center of the circle of the model
        /// </param>
        /// <param name="PointOnCircle">
        /// The point on the circle or the perihelion starting point
        /// </param>
        /// <param name="RotationIncrement">
        /// The increment for rotation the circle
        /// </param>
        /// <param name="RotationOnce">
        /// Means that the model will complete a whole rotation and then stops
        /// </param>
        /// <param name="RotationHalf">
        /// Means that the model will stop after a half of a rotation;
        /// </param>
        public void AddParametersForCircling(Vector3 Center, Vector3 PointOnCircle, 
            float RotationIncrement, bool RotationOnce, bool RotationHalf)
        {
            center = Center;
            pointOnCircle = PointOnCircle;
            rotationIncr = RotationIncrement;
            rotationOnce = RotationOnce;
            rotationHalf = RotationHalf;
        }

        /// <summary>
        /// This overload also sets the axis. The other circling overloads leave rotateAroundAxis at
        /// its last value, which starts as AxisY.
        /// </summary>
        public void AddParametersForCircling(Vector3 Center, Vector3 PointOnCircle,
            float RotationIncrement, bool RotationOnce, bool RotationHalf, RotationAxis RotateAroundAxis)
        {
            center = Center;
            pointOnCircle = PointOnCircle;
            rotationIncr = RotationIncrement;
            rotationOnce = RotationOnce;
            rotationHalf = RotationHalf;
            rotateAroundAxis = RotateAroundAxis;
        }

        /// <summary>
        /// Setting the needed parameter for the oscillating camera movement,
        /// the positions between the movement are going to take place, they
        /// function swaps between the two positions.
        /// </summary>
        /// <param name="Center">
        /// center of the circle of the model
        /// </param>
        /// <param name="PointOnCircle">
        /// The point on the circle or the perihelion starting point
        /// </param>
        /// <param name="RotationIncrement">
        /// The increment for rotation the circle
        /// </param>
        /// <param name="RotationOnce">
        /// Is used to specify if the calculated rotation should only be made once.
        /// </param>
        /// <param name="RotationHalf">
        /// Is used to specify if the calculated rotation should only be made half (half a circle)
        /// </param>
        /// <param name="RotateAroundAxis">
        /// Is used to specify the axis for the calculated rotation.
        /// </param>
        public void AddParametersForOscillating(Vector3 Center, Vector3 PointOnCircle, float RotationIncrement,
            bool RotationOnce, bool RotationHalf, RotationAxis RotateAroundAxis)
        {
            center = Center;
            pointOnCircle = PointOnCircle;
            rotationIncr = RotationIncrement;
            rotationOnce = RotationOnce;
            rotationHalf = RotationHalf;
            rotateAroundAxis = RotateAroundAxis;
        }

        /// <summary>
        /// Setting the needed parameter for the MoveInPathh movement,
        /// the array of the positions is passed as a parameter,
        /// for each position the model moves
        /// </summary>
        /// <param name="MoveOutIncrement">
        /// Speed
        /// </param>
        /// <param name="positions">
        /// The array of the positions to move to
        /// </param>
        public void AddParametersForMoveInPath(float MoveOutIncrement, params Vector3[] positions)
        {
            // The positions are copied into a new array. The same moveOutIncrement field is shared
            // with MoveOut, so this call also changes the speed a later MoveOut uses.
            moveInPathPositions = new Vector3[positions.Length];
            for (int count = positions.Length, i = 0; i < count; i++)
            {
                moveInPathPositions[i] = positions[i];
            }
            moveOutIncrement = MoveOutIncrement;
        }

        /// <summary>
        /// Setting the scriptingActive variable to true and the current index is set to 0,
        /// so it starts from the first scripting type with its structure.
        /// </summary>
        public void SetScriptingActive()
        {
            // Precondition: AddScriptingTypes must have been called with at least one type,
            // because element 0 is read here.
            currentScriptingStructure.currentScriptingType = scriptingTypes[0];
            currentIndex = 0;
            // The type must be handed to the self movement before ChangeScriptingType runs.
            // MoveOutReset and MoveInPathReset only arm their flags when the self movement already
            // holds the matching type.
            scSelfMovement.CameraSelfMovementType = currentScriptingStructure.currentScriptingType;
            // The parameters for each movement must be set with the AddParametersFor... calls
            // before this point, because they are copied into the self movement here.
            ChangeScriptingType();
            currentScriptingStructure.active = true;
            scriptingActive = true;
        }

        /// <summary>
        /// Changing the scripting type depending on the scripting types
        /// the user wants
        /// </summary>
        public void ChangeScriptingType()
        {
            // If the type is MoveOut, then it sets the needed parameter from
            // the CameraSelfMovement class and resets the moveOut flag to true
            if (currentScriptingStructure.currentScriptingType == SelfCameraMovementTypes.Moveout)
            {
                // The target and speed are set before the reset, so the reset arms a movement that
                // already has its new values.
                scSelfMovement.MoveOutPosition = moveOutPosition;
                scSelfMovement.MoveOutIncrement = moveOutIncrement;
                scSelfMovement.MoveOutReset();
            }

            // If the type is MoveInPath, then it sets the needed parameter from
            // the CameraSelfMovement class and resets the moveInPath flag to true
            if (currentScriptingStructure.currentScriptingType == SelfCameraMovementTypes.MoveInPath)
            {
                // The path must be set before MoveInPathReset, which reads its first element. An
                // empty or missing path leaves nothing to read there.
                scSelfMovement.SetMoveInPositions(moveInPathPositions);
                scSelfMovement.MoveOutIncrement = moveOutIncrement;
                scSelfMovement.MoveInPathReset();
            }

            // If the type is Oscillating, then it sets the needed parameter from
            // the CameraSelfMovement class
            if (currentScriptingStructure.currentScriptingType == SelfCameraMovementTypes.Oscillating)
            {
                // Oscillating takes no parameters from this class. It uses whatever oscillation
                // positions, limit and increment the self movement already holds.
                scSelfMovement.OscillatingOn = true;
            }

            // If the type is Circling, then it sets the needed parameter from
            // the CameraSelfMovement class and resets the circling
            if (currentScriptingStructure.currentScriptingType == SelfCameraMovementTypes.Circling)
            {
                // All circling values must be in place before CirclingReset, which derives the
                // radius and the start angle from center, point and axis.
                scSelfMovement.CirclingCenter = center;
                scSelfMovement.CirclingPoint = pointOnCircle;
                scSelfMovement.RotationIncrement = rotationIncr;
                scSelfMovement.CirclingOnce = rotationOnce;
                scSelfMovement.CirclingHalf = rotationHalf;
                scSelfMovement.RotateAroundAxis = rotateAroundAxis;
                scSelfMovement.CirclingReset();
            }
        }

        /// <summary>
        /// Updating the the camera scripting, if the scripting is still active, it
        /// stops the currently movement and starts the next movement in the array.
        /// </summary>
        public void UpdateCameraScripting()
        {
            // If scripting active, it executes the movement types of the array 
            if (scriptingActive)
            {
                // If moveout movement is in its update state and has stopped
                // the moveout movement type then it switches to the next movement type
                // in the scriptingTypes array
                if (currentScriptingStructure.currentScriptingType == SelfCameraMovementTypes.Moveout)
                {
                    if (!scSelfMovement.MoveOutActive)
                    {
                        // Marking the structure inactive is what lets the block further down load
                        // the next type on this same call.
                        currentScriptingStructure.active = false;
                        currentIndex++;
                    }
                }

                // If moveInPath movement is in its update state and has stopped
                // the moveInPath movement type then it switches to the next movement type
                // in the scriptingTypes array
                if (currentScriptingStructure.currentScriptingType == SelfCameraMovementTypes.MoveInPath)
                {
                    if (!scSelfMovement.MoveInPathActive)
                    {
                        currentScriptingStructure.active = false;
                        currentIndex++;
                    }
                }

                // If oscillating movement is in its update state and has stopped
                // the oscillating movement type then it switches to the next movement type
                // in the scriptingTypes array
                if (currentScriptingStructure.currentScriptingType == SelfCameraMovementTypes.Oscillating)
                {
                    if (!scSelfMovement.OscillatingOn)
                    {
                        currentScriptingStructure.active = false;
                        currentIndex++;
                    }
                }

                // If circling movement is in its update state and has stopped
                // the circling movement type then it switches to the next movement type
                // in the scriptingTypes array
                if (currentScriptingStructure.currentScriptingType == SelfCameraMovementTypes.Circling)
                {
                    if (!scSelfMovement.CirclingOn)
                    {
                        currentScriptingStructure.active = false;
                        currentIndex++;
                    }
                }

                // If the index current index is still within the range of the scripting
                // types array, it changes to the next scripting type                    
                if (currentIndex < scriptingTypes.Length)
                {
                    // If the current structure (input object) is not active anymore 
                    // it switches to next input object with its movement types
                    if (!currentScriptingStructure.active)
                    {
                        // Only when currentIndex is still inside the array and the previous
                        // movement has finished is the next type loaded, with the same order as
                        // SetScriptingActive: type first, then parameters and resets.
                        currentScriptingStructure.currentScriptingType = scriptingTypes[currentIndex];
                        scSelfMovement.CameraSelfMovementType = currentScriptingStructure.currentScriptingType;
                        ChangeScriptingType();
                        currentScriptingStructure.active = true;
                    }
                }
                // If all types are finished, scripting is over and the scripting
                // has to be activated again, to trigger.
                else
                {
                    // Stop scripting from being active
                    scriptingActive = false;
                }
            }
        }

        /// <summary>
        /// This function was created for corresponding to the implementing of IDisposable interface. It
        /// calls the necessary functions to release the managed and unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Starts a process of disposing, in which all the global used variables are set to null.
        /// </summary>
        /// <param name="disposing">
        /// A Boolean value which indicates if all the global used variables are to set to null.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Lock the class.
            lock (this)
            {
                // Only the arrays are released. Calling SetScriptingActive or
                // UpdateCameraScripting after Dispose would then have no types to read.
                if (disposing)
                {
                    // Set the original arrays to null.
                    scriptingTypes = null;
                    moveInPathPositions = null;
                }
            }
        }
    }
}

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// This class contains all of the data members and parameters that are
    /// contained in the BasicSelfMovement component. It is used to create the
    /// game components for the game initialization phase, it is used because
    /// some of the parameters like generic lists cannot be added to the 
    /// parameters of constructors of game components.
    /// </summary>
    public class BasicSelfMovementData
    {
        // The name of the scene object
        public String sceneObjectName;
        // The wanted self movement type in a basic self movement environment.
        public SelfMovementTypes selfMovementTypes;
        // The first position of the oscillate function
        public Vector3 oscPosition1;
        // The second position of the oscillate function
        public Vector3 oscPosition2;
        // The center of the circling function
        public Vector3 circlingCenter;
        // A point on the circle in the circling function
        public Vector3 circlingPoint;
        // Actual position of the model entity
        public Vector3 moveOutPosition;
        // Rotation is started (true) or stopped (false)
        public Boolean rotationOn;
        // Wobbling activated
        public Boolean wobbleOn;
        // Jumping is wanted
        public Boolean jumpingOn;
        // If the oscillate function is used
        public Boolean oscillatingOn;
        // Circling function is called
        public Boolean circlingOn;
        // The rotation vector
        public Vector3 rotation;
        // If wobble is On, the wobble intensity can be defined here
        // Default: 0.5f.
        public float wobbleIntensity = 0.5f;
        // If jumping is used, the jumping intensity can also be defined,
        // default: 0.5f;
        public float jumpingIntensity = 0.5f;
        // The oscillate limit for which the model moves from the start to the 
        // end position and vice-versa
        // Default: 100.0f;
        public float oscillateLimit = 100.0f;
        // The oscillate increment (or speed). default: 0.01f;
        public float oscillateIncrement = 0.01f;
        // The movement (or speed) that the model moves out of the scene,
        // default: 0.01f;
        public float moveOutIncrement = 0.01f;
        // The name for the component of the continuous translation
        public String componentName;
        // The basic self movement component will be added to the BackgroundScreen
        // by default.
        public GameScreen parent = Engine.BackgroundScreen;
    }
}

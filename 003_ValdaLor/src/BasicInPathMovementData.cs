using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// Settings holder for the in-path movement component. Unlike BasicSelfMovementData,
    /// moveOutIncrement has no default here, so it stays 0 unless it is set.
    /// </summary>
    public class BasicInPathMovementData
    {
        // the name of the scene object
        public string sceneObjectName;
        // the target scene object name
        public string targetObjectName;
        // the wanted basic in path movement type
        public BasicInPathMovementTypes selfBIPMType;
        // the position in the very beginning
        public Vector3 moveOutPosition;
        // the movement (or speed) that the model moves out of the scene
        public float moveOutIncrement;
        // the wanted moveInPathBehaviour type
        public MoveInPathBehaviour moveInPathBehaviour;
        // the name of the component
        public string componentName;
        // the basic in path movement component will also be added to the BackgroundScreen by default.
        public GameScreen parent = Engine.BackgroundScreen;
    }
}

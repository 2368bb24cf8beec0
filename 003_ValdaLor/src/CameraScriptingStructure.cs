namespace ValdaLor
{
    /// <summary>
    /// The current step of a camera script. It is a structure, so a CameraScripting field of this
    /// type is usable without being constructed, and the property returns a copy.
    /// </summary>
    public struct CameraScriptingStructure
    {
        // the camera movement type of this step
        public SelfCameraMovementTypes currentScriptingType;
        // true while the step is running
        public bool active;
    }
}

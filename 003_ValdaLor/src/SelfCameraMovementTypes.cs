namespace ValdaLor
{
    /// <summary>
    /// types of self camera movements
    /// </summary>
    public enum SelfCameraMovementTypes
    {
        /// <summary>
        /// Moveout is zero and the default; its casing differs from MoveOut in SelfMovementTypes.
        /// </summary>
        Moveout,
        Oscillating,
        Circling,
        MoveInPath,
        Shaking
    }
}

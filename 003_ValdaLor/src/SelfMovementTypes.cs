namespace ValdaLor
{
    /// <summary>
    /// Self movement types
    /// </summary>
    public enum SelfMovementTypes
    {
        /// <summary>
        /// Rotation is zero; these values differ from SelfCameraMovementTypes, so do not cast
        /// between them.
        /// </summary>
        Rotation,
        Wobble,
        Jumping,
        Oscillating,
        Circling,
        MoveOut,
        MoveInPath,
        /// <summary>
        /// Moves ahead, stopping at obstacles (the two games' names).
        /// </summary>
        Forward,
        WithCollisionDetection = Forward,
        Jump = Wobble
    }
}

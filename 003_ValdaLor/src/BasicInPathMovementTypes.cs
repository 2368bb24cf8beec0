namespace ValdaLor
{
    /// <summary>
    /// Types of the basic in path movement
    /// </summary>
    public enum BasicInPathMovementTypes
    {
        /// <summary>
        /// Linear is zero and the default: the object moves on the straight path to its target.
        /// </summary>
        Linear,
        /// <summary>
        /// The object circles its target at the distance it starts from.
        /// </summary>
        Circular
    }
}

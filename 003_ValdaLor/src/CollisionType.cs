namespace ValdaLor
{
    /// <summary>
    /// Result of a collision test
    /// </summary>
    public enum CollisionType
    {
        /// <summary>
        /// None is zero, so an unset result means no collision.
        /// </summary>
        None,
        Target
    }
}

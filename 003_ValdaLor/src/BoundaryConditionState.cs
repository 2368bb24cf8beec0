namespace ValdaLor
{
    /// <summary>
    /// What a free moving object does when it reaches the boundary points of its scene object
    /// </summary>
    public enum BoundaryConditionState
    {
        /// <summary>
        /// Bounce is zero and the default: the object is kept inside and turns back.
        /// </summary>
        Bounce,
        Stop
    }
}

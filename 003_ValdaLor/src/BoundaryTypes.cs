namespace ValdaLor
{
    /// <summary>
    /// Boundary types of an animated object
    /// </summary>
    public enum BoundaryTypes
    {
        /// <summary>
        /// Box is zero, the only value an animated object ever reports.
        /// </summary>
        Box,
        Sphere
    }
}

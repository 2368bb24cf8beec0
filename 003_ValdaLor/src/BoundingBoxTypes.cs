namespace ValdaLor
{
    /// <summary>
    /// Bounding volume types of the scene objects. The collision tests switch on StaticSimpleBox,
    /// StaticComplexBox, MovingSphere and MovingBox; every other type takes their default branch.
    /// </summary>
    public enum BoundingBoxTypes
    {
        StaticSimpleBox,
        StaticComplexBox,
        MovingSphere,
        /// <summary>
        /// MovingBox is the default of the object data records.
        /// </summary>
        MovingBox,
        box,
        Circle,
        None,
        Line,
        AlignedBoundingBox,
        OrientedBox,
        Inherit,
        Both
    }
}

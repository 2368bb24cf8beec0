namespace ValdaLor
{
    /// <summary>
    /// Marks a component that draws in 3D; Engine.Draw draws these before, and outside, the
    /// sprite batch of the 2D components.
    /// </summary>
    public interface I3DComponent
    {
    }
}

namespace ValdaLor
{
    /// <summary>
    /// What Engine.Draw draws: every component, or the layer of 3D meshes.
    /// </summary>
    public enum ComponentOfType
    {
        All,
        Mesh
    }
}

namespace ValdaLor
{
    /// <summary>
    /// This class catches all the parameters for the creation of the
    /// camera self movement component because lists are needed
    /// </summary>
    public class CameraSelfMovementData : CameraSelfMovement
    {
    }
}

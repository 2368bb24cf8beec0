namespace MarioPartyGame
{
    /// <summary>
    /// None is zero; each other member names a pair of directions at a junction.
    /// </summary>
    public enum JunctionType
    {
        None,
        LeftRight,
        UpRight,
        DownRight,
        LeftDown,
        leftUp,
        ForwardRight,
        BackwardRight,
        LeftBackward,
        LeftForward,
    }
}

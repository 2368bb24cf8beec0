/*
 * Names junction shapes by the pair of directions they join, from None at zero to LeftForward at
 * nine, and adds layout aliases for them.
 */
namespace MarioPartyGame
{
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
        // Names the level layouts use, each standing for the pair of directions met there.
        Down = DownRight,
        Left = UpRight,
        /// <summary>
        /// Right, Up and YonX all equal LeftRight, value 1, so a switch cannot give them separate
        /// case labels, and turning such a value into text yields only one of the names.
        /// </summary>
        Right = LeftRight,
        Up = LeftRight,
        LadderBackward = BackwardRight,
        LadderBackwardLeft = LeftBackward,
        LadderDown = DownRight,
        LadderDownLeft = LeftDown,
        LadderFront = ForwardRight,
        LadderFrontLeft = LeftForward,
        LadderUp = UpRight,
        LadderUpLeft = leftUp,
        SkipX = ForwardRight,
        SkipXUp = UpRight,
        SkipY = LeftForward,
        XonY = BackwardRight,
        YonX = LeftRight,
        YonXDown = DownRight,
    }
}

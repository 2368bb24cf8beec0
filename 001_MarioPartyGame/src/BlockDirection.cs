/*
 * Names the directions a block can move in, with MoveNone as the zero default.
 */
namespace MarioPartyGame
{
    public enum BlockDirection
    {
        MoveNone,
        MoveRight,
        MoveUp,
        MoveLeft,
        MoveDown,
        MoveFront,
        MoveBackward,
        /// <summary>
        /// Same value, 5, as MoveFront.
        /// </summary>
        MoveForward = MoveFront
    }
}

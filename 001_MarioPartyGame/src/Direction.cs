/*
 * Names movement directions; unlike BlockDirection, it has no MoveForward alias.
 */
namespace MarioPartyGame
{
    enum Direction
    {
        MoveNone,
        MoveRight,
        MoveUp,
        MoveLeft,
        MoveDown,
        MoveFront,
        MoveBack
    }
}

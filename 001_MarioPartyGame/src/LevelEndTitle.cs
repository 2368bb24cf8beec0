/*
 * Names the phases of the level end title; None, at zero, is the default.
 */
namespace MarioPartyGame
{
    enum LevelEndTitle
    {
        None,
        Start,
        Bounce,
        End
    }
}

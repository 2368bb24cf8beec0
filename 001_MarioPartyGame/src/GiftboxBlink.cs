/*
 * Names the phases of a gift box blink; None, at zero, is the default.
 */
namespace MarioPartyGame
{
    enum GiftboxBlink
    {
        None,
        BlingIn,
        BlinkOut
    }
}

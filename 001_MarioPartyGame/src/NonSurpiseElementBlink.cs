/*
 * Names the phases of a blink on a non-surprise element; None, at zero, is the default.
 */
namespace MarioPartyGame
{
    enum NonSurpiseElementBlink
    {
        None,
        BlinkIn,
        BlingkOut
    }
}

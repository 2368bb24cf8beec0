/*
 * Names the phases of a dialog window; None is zero and the default.
 */
namespace MarioPartyGame
{
    enum DialogWindow
    {
        None,
        WindowRotation,
        WindowMessage,
        WindowVanish
    }
}

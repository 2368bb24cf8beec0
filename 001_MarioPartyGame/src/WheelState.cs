/*
 * Names the phases of the wheel; None, at zero, is the default.
 */
namespace MarioPartyGame
{
    public enum WheelState
    {
        None,
        ZoomIn,
        ZoomOut,
        Display,
        Exit
    }
}

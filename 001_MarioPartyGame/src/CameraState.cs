/*
 * Names the camera zoom phases; None is zero, so it is the default.
 */
namespace MarioPartyGame
{
    enum CameraState
    {
        None,
        ZoomOut,
        ZoomIn,
        Stop
    }
}

using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for the animations a CustomAvatar plays
    /// </summary>
    public enum AnimationType
    {
        /// <summary>
        /// Idle is zero, so a new avatar stands idle until another animation is set.
        /// </summary>
        Idle,
        Walk,
        Run,
        RunningBackwards,
        Stop,
        Dance,
        Celebrate,
        Victory,
        VictoryIdle,
        Defeated,
        DefeatedIdle,
        TallDefeated,
        Disappointed,
        Faint,
        Head_Attack,
        Kick,
        Lounge,
        PhoneCall,
        Pointing,
        PumpingArmsForward,
        Special,
        Talking,
        Reset
    }
}

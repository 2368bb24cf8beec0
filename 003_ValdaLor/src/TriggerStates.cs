namespace ValdaLor
{
    /// <summary>
    /// Collection of trigger states
    /// </summary>
    public enum TriggerStates
    {
        /// <summary>
        /// GameExit is zero, so an unset trigger state reads as GameExit, not None.
        /// </summary>
        GameExit,
        ConfirmExit,
        CancelExit,
        ConfirmSave,
        CancelSave,
        LevelFinished,
        LevelLivesOver,
        LevelTimeOver,
        EnterReleased,
        EscReleased,
        StartReleased,
        SpaceReleased,
        UpReleased,
        DownReleased,
        LeftReleased,
        RightReleased,
        F10Released,
        UpPressed,
        DownPressed,
        LeftPressed,
        RightPressed,
        WPressed,
        APressed,
        SPressed,
        DPressed,
        /// <summary>
        /// None has value 25; inserting members above it renumbers it.
        /// </summary>
        None,
        /// <summary>
        /// The games' names for the triggers above.
        /// </summary>
        Exit = GameExit,
        A = EnterReleased,
        Release = EnterReleased,
        Buy = EnterReleased,
        LEFT = LeftReleased,
        RIGHT = RightReleased,
        Up_HeroMovement = UpReleased,
        Down_HeroMovement = DownReleased
    }

}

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
        /// None sits last with value 25; inserting members above it renumbers it.
        /// </summary>
        None
    }

}

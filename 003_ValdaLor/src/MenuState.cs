using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for the State of the components in the menu
    /// </summary>
    public enum MenuState
    {                                     
        /// <summary>
        /// GameSelected is zero and so the default; None sits last, so a fresh field is not None.
        /// </summary>
        GameSelected,
        MenuState,
        MenuBeginState,
        PauseState,
        InputProfile,
        EditInputProfile,
        EditInputProfileTransistion,
        DeleteProfileTransistion,
        DeleteProfile,
        LoadGame,
        NewGame,
        HighScoreData,
        Credit,
        GameExit,
        SelectStorageDevice,
        SaveProfile,
        BackGroundMusicOnOff,
        AudioEffectOnOff,
        BackGroundMusicVolume,
        AudioEffectVolume,
        AimSensitivity,
        HintSystemOnOff,
        VibrationOnOff,
        VibrationRate,
        InvertY,
        TrailMode,
        /// <summary>
        /// None has value 26; adding members above it changes that number.
        /// </summary>
        None
    }
}

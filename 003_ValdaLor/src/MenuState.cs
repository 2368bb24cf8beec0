using System;

namespace ValdaLor
{
    /// <summary>
    /// Enum for the State of the components in the menu
    /// </summary>
    public enum MenuState
    {                                     
        /// <summary>
        /// GameSelected is zero and so the default, so a fresh field is not None.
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
        None,
        /// <summary>
        /// The in-game menu is shown (the two games' names for it).
        /// </summary>
        IngameMenuShow = 27,
        AskForLoad = IngameMenuShow,
        /// <summary>
        /// The pause menu's Resume closes the menu.
        /// </summary>
        Off = 28,
        ResumeState = Off,
        /// <summary>
        /// The pause menu's Options; one game's "SpeedUp CPU Turn" setting carries it too.
        /// </summary>
        TransitForward = 29,
        Help = TransitForward,
        /// <summary>
        /// The pause menu's Back To Menu.
        /// </summary>
        CloseMenu = 30,
        Quit = CloseMenu,
        /// <summary>
        /// The games' New Game and Load Game items.
        /// </summary>
        SelectLevel = NewGame,
        StartNew = NewGame,
        LevelScreen = LoadGame,
        Load = LoadGame,
        /// <summary>
        /// The trial's Unlock FullGame item; it links to its own page, where only SaveProfile
        /// and TrailMode keep the state.
        /// </summary>
        UnlockFull = TrailMode,
        BuyScreen = TrailMode,
        /// <summary>
        /// The games' settings items, named as the settings MenuScreen changes.
        /// </summary>
        BackGroundMusic = BackGroundMusicOnOff,
        BackGroundMusicToggle = BackGroundMusicOnOff,
        BackGroundVolume = BackGroundMusicVolume,
        BackGroundVolumeChange = BackGroundMusicVolume,
        AudioEffectSound = AudioEffectOnOff,
        AudioEffectSoundToggle = AudioEffectOnOff,
        AudioEffectVolumeIncrease = AudioEffectVolume,
        HintMessaging = HintSystemOnOff,
        /// <summary>
        /// Indexes into MenuSystem.MenuScreens, not states: the start page and the settings
        /// page.
        /// </summary>
        MenuStart = 10,
        Options = 7
    }
}
